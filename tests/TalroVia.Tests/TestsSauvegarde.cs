/*
 * Checks that saving and loading bring a game back unchanged, both through the menu and through
 * XmlSerializer directly. Photo turns players, turn state and every sub-territory into one string
 * so the state before and after can be compared. Dialogue drives the save or load buttons and
 * feeds the file name through console input.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using TalroVia.DonneesPlateau;
using TalroVia.MoteurJeu;
using Xunit;

namespace TalroVia.Tests
{
    [Collection("Jeu")]
    public class TestsSauvegarde
    {
        readonly Jeu jeu;
        public TestsSauvegarde(Jeu jeu) { this.jeu = jeu; }

        static string Photo()
        {
            return string.Join(";", ClassJoueur.listeJoueurs.Select(j => j.Nom + "," + j.Couleur + "," + j.cCouleur + "," + j.estHumain + "," + j.nbTerritoires))
                + "|" + ClassEtatPartie.indexJoueurCourant + "," + ClassEtatPartie.phase + "," + ClassEtatPartie.renforts + "," + ClassEtatPartie.modeMissions
                + "|" + string.Join(";", ClassDonneesGlobales.plateauCourant.listeSousTerritoires().Select(st =>
                    st.Nom + "," + st.Proprietaire.Nom + "," + st.nbArmees + "," + string.Join("/", st.Voisins.Select(v => v.Nom).OrderBy(n => n))));
        }

        /// <summary>
        /// Menu, puis le bouton voulu ; la boîte de dialogue lit le nom du fichier sur l'entrée.
        /// </summary>
        void Dialogue(int yBouton, string fichier)
        {
            // Console.In is swapped for the file name and restored in finally, so a failed click
            // does not leave later tests reading from it.
            TextReader entree = Console.In;
            Console.SetIn(new StringReader(fichier + "\n"));
            try
            {
                jeu.Cliquer(730, 520);
                jeu.Cliquer(400, yBouton);
                // The save or load runs on the thread ClassGestionSauvegardes.t. Joining it makes
                // the test wait for that work before checking anything.
                ClassGestionSauvegardes.t.Join();
            }
            finally { Console.SetIn(entree); }
        }

        [Fact]
        public void UnePartieSauvegardeePuisChargeeRevientTelleQuelle()
        {
            jeu.NouvellePartie(true, false);
            jeu.PlacerTout();
            Jeu.AttendreFinIA();
            Assert.Equal(0, ClassEtatPartie.phase);
            jeu.PlacerTout();
            ClassJoueur j1 = ClassJoueur.listeJoueurs[0], j2 = ClassJoueur.listeJoueurs[1];
            Jeu.Armees(Jeu.Pays("Alaska"), j1, 7);
            Jeu.Armees(Jeu.Pays("Alberta"), j2, 3);
            Assert.Equal(1, ClassEtatPartie.phase);
            string avant = Photo();
            string fichier = Path.Combine(Path.GetTempPath(), "talrovia-test.Risk");
            // The button at y 195 saves, and the one at 225 in the next Dialogue call loads. A new
            // game in between makes sure the compared values come from the file.
            Dialogue(195, fichier);

            jeu.NouvellePartie(true, true, true);
            Dialogue(225, fichier);

            Assert.Equal(avant, Photo());
            // Owners must be the very ClassJoueur objects in listeJoueurs, not separate copies
            // that only share a name.
            Assert.All(ClassDonneesGlobales.plateauCourant.listeSousTerritoires(), st => Assert.Contains(st.Proprietaire, ClassJoueur.listeJoueurs));
            Assert.True(ClassEtatPartie.partieEnCours);
            Assert.Same(ClassDonneesGlobales.zoneSelectionAttaquant, ClassDonneesGlobales.zoneContextuelle);
            // The reloaded game must still play: this click moves to phase 2 for player 0, and
            // clicking Alaska makes it the move source.
            jeu.Cliquer(775, 555);
            Assert.Equal(2, ClassEtatPartie.phase);
            Assert.Equal(0, ClassEtatPartie.indexJoueurCourant);
            jeu.CliquerPays(Jeu.Pays("Alaska"));
            Assert.Same(Jeu.Pays("Alaska"), ClassPhaseDeplacement.sousTerritoireSource);
        }

        [Fact]
        public void UnJoueurReluGardeSaCouleurEtNEntrePasDansLaListe()
        {
            ClassJoueur j = new ClassJoueur() { Nom = "Relu", Couleur = "Gold", estHumain = false };
            XmlSerializer x = new XmlSerializer(typeof(ClassJoueur));
            StringWriter texte = new StringWriter();
            x.Serialize(texte, j);
            // The count is read after j was built, so only what Deserialize adds would change it.
            int nombre = ClassJoueur.listeJoueurs.Count;
            ClassJoueur relu = (ClassJoueur)x.Deserialize(new StringReader(texte.ToString()));
            // Only the colour name Couleur was given, so the reread player must derive cCouleur
            // Gold from it.
            Assert.Equal(Microsoft.Xna.Framework.Color.Gold, relu.cCouleur);
            Assert.Equal("Relu", relu.Nom);
            Assert.False(relu.estHumain);
            Assert.Equal(nombre, ClassJoueur.listeJoueurs.Count);
        }

        [Fact]
        public void UnPlateauReluGardeSesFrontieresEtLesJoueursDeLaPartie()
        {
            jeu.NouvellePartie(true, true);
            ClassPlateau p = ClassDonneesGlobales.plateauCourant;
            p.sauvegardePlateau();
            // Reloads the first Plateau*.xml in the working directory; the test relies on
            // sauvegardePlateau having written it there.
            ClassPlateau relu = p.chargementPlateau(Directory.GetFiles(Directory.GetCurrentDirectory(), "Plateau*.xml")[0]);
            Assert.Equal(2, ClassJoueur.listeJoueurs.Count);
            foreach (ClassSousTerritoire st in relu.listeSousTerritoires())
            {
                ClassSousTerritoire ici = p.rechercheSousTerritoireParNom(st.Nom);
                Assert.Same(ici.Proprietaire, st.Proprietaire);
                Assert.Equal(ici.Voisins.Select(v => v.Nom).OrderBy(n => n), st.Voisins.Select(v => v.Nom).OrderBy(n => n));
                // Each neighbour must be the instance held by relu itself, not one from p, so the
                // reloaded board links only to its own territories.
                Assert.All(st.Voisins, v => Assert.Same(v, relu.rechercheSousTerritoireParNom(v.Nom)));
            }
        }
    }
}
