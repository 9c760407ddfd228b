using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using TalroVia.DonneesPlateau;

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
        /// and closing the writer also closes it. The file holds, as XML under one Partie element,
        /// the players in turn order, the game state, then the board.
        /// </summary>
        static void sf_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveFileDialog sfd = ((SaveFileDialog)sender);
            s = sfd.OpenFile();
            StreamWriter sw = new StreamWriter(s);
            XmlWriter xw = XmlWriter.Create(sw, new XmlWriterSettings() { Indent = true });
            xw.WriteStartElement("Partie");
            new XmlSerializer(typeof(List<ClassJoueur>)).Serialize(xw, ClassJoueur.listeJoueurs);
            ClassEtatPartie.serializer.Serialize(xw, new ClassInstanciedEtatPartie());
            new XmlSerializer(typeof(ClassPlateau)).Serialize(xw, ClassDonneesGlobales.plateauCourant);
            xw.WriteEndElement();
            xw.Close();
            sw.Close();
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
        /// Reads the parts in the order sf_FileOk writes them. The player list and the board are
        /// replaced, not changed in place, since the game loop walks them on its own thread; the
        /// loaded board takes the region overlays of the current one.
        /// </summary>
        static void of_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OpenFileDialog ofd = ((OpenFileDialog)sender);
            s = ofd.OpenFile();
            StreamReader sr = new StreamReader(s);
            XmlReader xr = XmlReader.Create(sr);
            xr.ReadStartElement("Partie");
            List<ClassJoueur> joueurs = (List<ClassJoueur>)new XmlSerializer(typeof(List<ClassJoueur>)).Deserialize(xr);
            ClassEtatPartie.serializer.Deserialize(xr);
            ClassJoueur.listeJoueurs = joueurs;
            ClassPlateau plateau = ClassDonneesGlobales.plateauCourant.chargementPlateau(xr);
            foreach (ClassSousTerritoire st in plateau.listeSousTerritoires())
            {
                st.calque = ClassDonneesGlobales.plateauCourant.rechercheSousTerritoireParNom(st.Nom).calque;
            }
            ClassDonneesGlobales.plateauCourant = plateau;
            sr.Close();
            ClassEtatPartie.reprendrePartie();
        }
    }
}
