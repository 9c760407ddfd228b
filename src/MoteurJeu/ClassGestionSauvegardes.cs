using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace TalroVia.MoteurJeu
{
    public static class ClassGestionSauvegardes
    {
        public static Thread t;
        public static Stream s;

        public static void sauvegarderPartie()
        {
            // File dialogs need a single-threaded apartment, so each one runs on its own STA
            // thread instead of the game loop thread.
            t = new Thread(new ThreadStart(sauver));
            t.TrySetApartmentState(ApartmentState.STA);
            t.Start();
        }

        private static void sauver()
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = MoteurJeu.Settings.Default.SavePath;
            sfd.Title = "Sauvegarde de la partie";
            sfd.FileName = "sauvegarde";
            sfd.AddExtension = true;
            sfd.DefaultExt = "Risk";
            sfd.FileOk += new System.ComponentModel.CancelEventHandler(sf_FileOk);
            // Blocks only this worker thread until the dialog closes.
            sfd.ShowDialog();
        }

        /// <summary>
        /// Runs on the dialog thread once a file is accepted. The stream is kept in the static s,
        /// and closing the writer also closes it.
        /// </summary>
        static void sf_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveFileDialog sfd = ((SaveFileDialog)sender);
            s = sfd.OpenFile();
            StreamWriter sr = new StreamWriter(s);
            sr.WriteLine("TEST");
            sr.Close();
        }



        public static void chargerPartie()
        {
            t = new Thread(new ThreadStart(charger));
            t.TrySetApartmentState(ApartmentState.STA);
            t.Start();
        }

        private static void charger()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = MoteurJeu.Settings.Default.SavePath;
            ofd.Title = "Chargement de la partie";
            ofd.FileName = "sauvegarde";
            ofd.AddExtension = true;
            ofd.DefaultExt = "Risk";
            ofd.FileOk += new System.ComponentModel.CancelEventHandler(of_FileOk);
            ofd.ShowDialog();
        }

        /// <summary>
        /// Opens and immediately closes the chosen file; nothing is read from it.
        /// </summary>
        static void of_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OpenFileDialog ofd = ((OpenFileDialog)sender);
            s = ofd.OpenFile();
            StreamReader sr = new StreamReader(s);
            sr.Close();
        }
    }
}
