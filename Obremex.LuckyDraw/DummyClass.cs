/*
 * Carries any object so that JSON serializes it under the property name "result".
 */
using System.Windows.Forms;
using BaseLib;
using Newtonsoft.Json;

namespace Obremex.LuckyDraw
{
	public class DummyClass
	{
		[JsonProperty(PropertyName = "result")]
		public object entity { get; set; }
	}
}
