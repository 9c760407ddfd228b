// Stand-in for the two Windows Forms file dialogs that ClassGestionSauvegardes uses, since .NET
// on Linux has no Windows Forms. Only the members the game calls are here. ShowDialog does a file
// dialog's work in the terminal: it shows the title and the proposed path and reads the file name
// from standard input (an empty line keeps FileName, the end of input cancels).
using System;
using System.ComponentModel;
using System.IO;

namespace System.Windows.Forms
{
    public enum DialogResult { None, OK, Cancel }

    public abstract class FileDialog
    {
        public string InitialDirectory;
        public string Title;
        public string FileName;
        public bool AddExtension;
        public string DefaultExt;
        public event CancelEventHandler FileOk;

        /// <summary>
        /// The name is placed in InitialDirectory when that folder exists, else in the current
        /// folder, and gets "." + DefaultExt when AddExtension is set and it has no extension.
        /// </summary>
        public DialogResult ShowDialog()
        {
            string dossier = !string.IsNullOrEmpty(InitialDirectory) && Directory.Exists(InitialDirectory) ? InitialDirectory : Directory.GetCurrentDirectory();
            Console.WriteLine(Title + " [" + Path.Combine(dossier, FileName ?? "") + "] :");
            string ligne = Console.In.ReadLine();
            if (ligne == null)
                return DialogResult.Cancel;
            ligne = ligne.Trim();
            string nom = Path.Combine(dossier, ligne.Length == 0 ? FileName : ligne);
            if (AddExtension && !string.IsNullOrEmpty(DefaultExt) && !Path.HasExtension(nom))
                nom += "." + DefaultExt;
            if (this is OpenFileDialog && !File.Exists(nom))
            {
                Console.WriteLine(nom + " : fichier introuvable");
                return DialogResult.Cancel;
            }
            FileName = nom;
            CancelEventArgs e = new CancelEventArgs();
            if (FileOk != null)
                FileOk(this, e);
            return e.Cancel ? DialogResult.Cancel : DialogResult.OK;
        }

        public abstract Stream OpenFile();
    }

    public class SaveFileDialog : FileDialog
    {
        public override Stream OpenFile()
        {
            return File.Create(FileName);
        }
    }

    public class OpenFileDialog : FileDialog
    {
        public override Stream OpenFile()
        {
            return File.OpenRead(FileName);
        }
    }
}
