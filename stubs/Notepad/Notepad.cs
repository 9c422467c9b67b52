// Stand-in for Windows' Notepad, for the add-in's "Edit config" button (Help tab).
// Opens the file named on the command line in a multi-line text box and saves it (File > Save, Ctrl+S).
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace NotepadStandIn
{
    public class NotepadForm : Form
    {
        private readonly TextBox text = new TextBox();
        private readonly string path;

        public NotepadForm(string path)
        {
            this.path = path;
            Text = (path == null ? "Untitled" : Path.GetFileName(path)) + " - Notepad";
            Size = new Size(700, 500);

            text.Multiline = true;
            text.ScrollBars = ScrollBars.Both;
            text.WordWrap = false;
            text.AcceptsTab = true;
            text.Font = new Font(FontFamily.GenericMonospace, 10f);
            text.Dock = DockStyle.Fill;
            if (path != null && File.Exists(path))
                text.Text = File.ReadAllText(path);

            var save = new ToolStripMenuItem("&Save", null, (s, e) => Save());
            save.ShortcutKeys = Keys.Control | Keys.S;
            save.Enabled = path != null;
            var file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add(save);
            file.DropDownItems.Add(new ToolStripMenuItem("E&xit", null, (s, e) => Close()));
            var menu = new MenuStrip();
            menu.Items.Add(file);

            Controls.Add(text);   // added first so that it fills the space below the menu
            Controls.Add(menu);
            MainMenuStrip = menu;
            Shown += (s, e) => text.Select(0, 0);   // caret at the start, nothing selected
        }

        private void Save()
        {
            try
            {
                File.WriteAllText(path, text.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not save " + path + ":" + Environment.NewLine + ex.Message, "Notepad");
            }
        }

        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // Like Notepad, the whole command line is one file name, spaces and all.
            Application.Run(new NotepadForm(args.Length > 0 ? FindFile(string.Join(" ", args)) : null));
        }

        // Mono's Process.Start parses the argument string like a shell, so a '\' before the file name
        // (the add-in joins paths with '\') is dropped: "dir\name" arrives as "dirname". When the
        // named file does not exist, put the separator back where a directory plus a file match.
        private static string FindFile(string name)
        {
            if (File.Exists(name)) return name;
            for (int i = name.Length - 1; i > 0; i--)
            {
                string dir = name.Substring(0, i), candidate = Path.Combine(dir, name.Substring(i));
                if (Directory.Exists(dir) && File.Exists(candidate)) return candidate;
            }
            return name;
        }
    }
}
