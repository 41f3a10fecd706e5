using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Obremex.CommonLib.UI.WinForm
{
    public static class UIHelper
    {
        /// <summary>
        /// Lists the files of folder that match filter ("*.mp3;*.wav", "" for all) in the combo
        /// box (Name and Value are the file name) and selects selectedFileName. Binding raises no
        /// change of its own; selectedIndexChanged runs once when selectedFileName is listed, so the
        /// caller takes up that file (an imported one becomes the choice). A missing folder gives
        /// an empty list.
        /// </summary>
        public static void BindFolder4ComboBox(ComboBox comboBox, string folder, string filter, EventHandler selectedIndexChanged, string selectedFileName)
        {
            List<Model.Dictionary> list = new List<Model.Dictionary>();
            if (Directory.Exists(folder))
            {
                foreach (string pattern in patterns(filter))
                {
                    foreach (FileInfo file in new DirectoryInfo(folder).GetFiles(pattern))
                    {
                        list.Add(new Model.Dictionary() { Name = file.Name, Value = file.Name });
                    }
                }
            }
            comboBox.SelectedIndexChanged -= selectedIndexChanged;
            comboBox.DataSource = list;
            comboBox.ValueMember = "Value";
            comboBox.DisplayMember = "Name";
            comboBox.SelectedValue = selectedFileName ?? "";
            comboBox.SelectedIndexChanged += selectedIndexChanged;
            if (comboBox.SelectedIndex >= 0)
            {
                selectedIndexChanged(comboBox, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Lets the user pick files (filterName|filterPattern) and copies them into targetFolder,
        /// overwriting files of the same name. Returns the picked paths; empty when cancelled.
        /// </summary>
        public static List<string> OpenFileDialog4Foloder(string title, string filterName, string filterPattern, bool multiSelect, string targetFolder)
        {
            List<string> result = new List<string>();
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (!string.IsNullOrEmpty(title))
                {
                    dialog.Title = title;
                }
                dialog.Filter = string.Format("{0}|{1}", filterName, filterPattern);
                dialog.Multiselect = multiSelect;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return result;
                }
                Directory.CreateDirectory(targetFolder);
                foreach (string file in dialog.FileNames)
                {
                    string target = string.Format("{0}\\{1}", targetFolder, IO.Path.getFullFileName(file));
                    System.IO.File.Copy(file, target, true);
                    result.Add(file);
                }
            }
            return result;
        }

        private static string[] patterns(string filter)
        {
            if (string.IsNullOrEmpty(filter))
            {
                return new string[] { "*" };
            }
            return filter.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
