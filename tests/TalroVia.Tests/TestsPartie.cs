/*
 * Plays the human player's tasks by clicking at window coordinates, checking the shared game state
 * after each step. The tasks covered are the new-game panel, initial placement and reinforcements,
 * attacks, troop movement, the next-phase button, the sound button, press-and-drag handling by the
 * mouse, and the board file written at start-up. The tests run one after another on the single Jeu
 * fixture. Most start with NouvellePartie, which rebuilds the players and board left by the
 * previous test. Jeu.Armees then forces the ownership each check relies on.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework.Input;
using TalroVia.AffichageJeu;
using TalroVia.DonneesPlateau;
using TalroVia.MoteurJeu;
using Xunit;

namespace TalroVia.Tests
{
    /// <summary>
    /// Les tâches du joueur, jouées par des clics sur la fenêtre.
    /// </summary>
    [Collection("Jeu")]
    public class TestsPartie
    {
        readonly Jeu jeu;
        public TestsPartie(Jeu jeu) { this.jeu = jeu; }

        /// <summary>
        /// Reads the overlay text the game uses for refusals and turn announcements.
        /// </summary>
        static string Message { get { return ClassDonneesGlobales.zoneOverlayMessage.message; } }
        static ClassJoueur J(int i) { return ClassJoueur.listeJoueurs[i]; }

        [Fact]
        public void LePanneauNouveauJeuAjouteEnleveBasculeFermeEtVeutDeuxJoueurs()
        {
            ClassJoueur.listeJoueurs.Clear(); // comme au lancement du programme
            // The phase and reinforcements are saved to show that a refused Validate leaves them
            // untouched.
            int phase = ClassEtatPartie.phase, renforts = ClassEtatPartie.renforts;
            jeu.Cliquer(730, 520);
            jeu.Cliquer(400, 135);
            ClassZoneNouveauJeu z = ClassDonneesGlobales.zoneNouveauJeu;
            Assert.True(z.Visible);
            // Validate with an empty list is refused with a message, and the panel stays open.
            jeu.Cliquer(210, 374);
            Assert.Equal("Il faut au moins 2 joueurs", Message);
            Assert.True(z.Visible);
            Assert.Equal(phase, ClassEtatPartie.phase);
            Assert.Equal(renforts, ClassEtatPartie.renforts);

            // Nine clicks on « + » are one more than the eight players the list reaches. The names
            // then match nomsPossibles in order, all colours differ and the add button is hidden.
            for (int i = 0; i < 9; i++)
                jeu.Cliquer(600, 145);
            Assert.Equal(ClassJoueur.nomsPossibles, ClassJoueur.listeJoueurs.Select(j => j.Nom));
            Assert.Equal(8, ClassJoueur.listeJoueurs.Select(j => j.cCouleur).Distinct().Count());
            Assert.False(z.BoutonAjouterJoueur.Visible);

            Microsoft.Xna.Framework.Color couleur3 = J(2).cCouleur;
            // « - » on the third line (y = 180 + 22 * 2) removes Joueur3. Adding a player again
            // brings back that name and colour at the end of the list.
            jeu.Cliquer(600, 180 + 22 * 2);
            Assert.Equal(7, ClassJoueur.listeJoueurs.Count);
            Assert.DoesNotContain(ClassJoueur.listeJoueurs, j => j.Nom == "Joueur3");
            Assert.True(z.BoutonAjouterJoueur.Visible);
            jeu.Cliquer(600, 145);
            Assert.Equal("Joueur3", J(7).Nom);
            Assert.Equal(couleur3, J(7).cCouleur);

            for (int i = 0; i < 7; i++)
                jeu.Cliquer(600, 180);
            Assert.Equal(2, ClassJoueur.listeJoueurs.Count);

            jeu.Cliquer(510, 202);
            Assert.False(J(1).estHumain);
            jeu.Cliquer(510, 202);
            Assert.True(J(1).estHumain);

            // La ligne 1 montre, après « - » sur elle, le joueur machine de la ligne 2.
            jeu.Cliquer(600, 145);
            jeu.Cliquer(510, 202);
            jeu.Cliquer(600, 180);
            Assert.False(J(0).estHumain);
            // A frame is run before reading the button, so the check sees the panel's buttons
            // updated for the new first player.
            jeu.Executer(() => jeu.Partie.RunOneFrame());
            Assert.False(z.lignesNouveauJeu[0].listeBoutons[0].active);

            // This click closes the panel.
            jeu.Cliquer(640, 119);
            Assert.False(z.Visible);

            // En mode missions, l'écran se dessine encore quand le panneau enlève le joueur courant.
            jeu.NouvellePartie(true, true, true);
            jeu.PlacerTout();
            jeu.Cliquer(775, 555);
            jeu.PlacerTout();
            jeu.Cliquer(775, 555);
            // With three players, two turns are played before missions mode is set.
            ClassEtatPartie.modeMissions = true;
            jeu.Cliquer(730, 520);
            jeu.Cliquer(400, 135);
            jeu.Cliquer(600, 180);
            Assert.Null(ClassEtatPartie.joueurCourant());
            jeu.Executer(() => jeu.Partie.RunOneFrame());
            // Missions mode is shared static state, so it is turned off before the other tests
            // run.
            ClassEtatPartie.modeMissions = false;
            jeu.Cliquer(640, 119);
        }

        [Fact]
        public void ValiderLancePartieEnPlacementInitial()
        {
            // Validate closes the panel and deals every country, with 1 army each, to the listed
            // players. It leaves phase 3 (initial placement) with player 1 holding 15 armies to
            // place.
            jeu.NouvellePartie(true, true);
            Assert.False(ClassDonneesGlobales.zoneNouveauJeu.Visible);
            Assert.True(ClassEtatPartie.partieEnCours);
            Assert.All(ClassDonneesGlobales.plateauCourant.listeSousTerritoires(), st =>
            {
                Assert.Contains(st.Proprietaire, ClassJoueur.listeJoueurs);
                Assert.Equal(1, st.nbArmees);
            });
            Assert.All(ClassJoueur.listeJoueurs, j => Assert.True(j.nbTerritoires > 0));
            Assert.Equal(3, ClassEtatPartie.phase);
            Assert.Equal(0, ClassEtatPartie.indexJoueurCourant);
            Assert.Equal(15, ClassEtatPartie.renforts);
            Assert.Equal("Tour du joueur 1", Message);
        }

        [Fact]
        public void PlacerLesTroupes()
        {
            jeu.NouvellePartie(true, true);
            ClassSousTerritoire a = Jeu.Pays("Alaska"), b = Jeu.Pays("Brésil");
            // Alaska is fixed for player 1 and Brazil for player 2 so the clicks have known
            // targets.
            Jeu.Armees(a, J(0), 1);
            Jeu.Armees(b, J(1), 1);

            // The button at x = 130 adds 1 army, but with no country selected it is refused and
            // the 15 stay.
            jeu.Cliquer(130, 560);
            Assert.Equal("Pas de Pays selectionne", Message);
            Assert.Equal(15, ClassEtatPartie.renforts);
            jeu.CliquerPays(a);
            // Clicking a country owned by the other player clears the selection.
            jeu.CliquerPays(b);
            Assert.Null(ClassEtatPartie.sousTerritoireSelectionne);
            Assert.Equal("Ce Pays ne vous appartient pas !", Message);

            jeu.CliquerPays(a);
            // The button at x = 270 places 10, taking the reinforcements from 15 to 5 and Alaska
            // from 1 to 11. A second 10 is refused, and x = 200 places the last 5, which passes
            // player 2 their 15.
            jeu.Cliquer(270, 560);
            Assert.Equal(5, ClassEtatPartie.renforts);
            Assert.Equal(11, a.nbArmees);
            jeu.Cliquer(270, 560);
            Assert.Equal("Pas assez de renforts disponibles", Message);
            jeu.Cliquer(200, 560);
            Assert.Equal(16, a.nbArmees);
            Assert.Equal(3, ClassEtatPartie.phase);
            Assert.Equal(1, ClassEtatPartie.indexJoueurCourant);
            Assert.Equal(15, ClassEtatPartie.renforts);

            jeu.CliquerPays(b);
            // Fifteen single armies take Brazil from 1 to 16. The last one ends the initial
            // placement, so player 1 starts phase 0 with calculerRenforts armies and no selection.
            for (int i = 0; i < 15; i++)
                jeu.Cliquer(130, 560);
            Assert.Equal(16, b.nbArmees);
            Assert.Equal(0, ClassEtatPartie.phase);
            Assert.Equal(0, ClassEtatPartie.indexJoueurCourant);
            Assert.Equal(ClassEtatPartie.calculerRenforts(J(0)), ClassEtatPartie.renforts);
            Assert.Null(ClassEtatPartie.sousTerritoireSelectionne);

            // Placing every reinforcement moves player 1 on to the attack phase.
            jeu.PlacerTout();
            Assert.Equal(0, ClassEtatPartie.renforts);
            Assert.Equal(1, ClassEtatPartie.phase);
        }

        /// <summary>
        /// Deux joueurs humains, placement initial et renforts faits : le joueur 1 en phase
        /// d'attaque.
        /// </summary>
        void PartieEnPhaseAttaque()
        {
            jeu.NouvellePartie(true, true);
            // The first two calls are the two initial placements and the third is player 1's
            // reinforcements.
            jeu.PlacerTout();
            jeu.PlacerTout();
            jeu.PlacerTout();
            Assert.Equal(1, ClassEtatPartie.phase);
        }

        [Fact]
        public void Attaquer()
        {
            PartieEnPhaseAttaque();
            ClassSousTerritoire a = Jeu.Pays("Alaska"), d = Jeu.Pays("Alberta"), loin = Jeu.Pays("Brésil");
            // Alaska (4 armies) borders Alberta (1 army). Brazil is an enemy country that does not
            // border Alaska.
            Jeu.Armees(a, J(0), 4);
            Jeu.Armees(d, J(1), 1);
            Jeu.Armees(loin, J(1), 1);

            // The game refuses a defender chosen before an attacker, then a country that does not
            // border the attacker, and then accepts Alberta.
            jeu.CliquerPays(d);
            Assert.Equal("Selectionnez d'abord l'attaquant", Message);
            Assert.Null(ClassPhaseAttaque.sousTerritoireDefenseur);
            jeu.CliquerPays(a);
            jeu.CliquerPays(loin);
            Assert.Equal("Vous devez attaquer un territoire voisin", Message);
            Assert.Null(ClassPhaseAttaque.sousTerritoireDefenseur);
            jeu.CliquerPays(d);
            Assert.Same(a, ClassPhaseAttaque.sousTerritoireAttaquant);
            Assert.Same(d, ClassPhaseAttaque.sousTerritoireDefenseur);

            // After these two clicks the dice zone is showing and Alaska's 4 armies attack with 3.
            jeu.Cliquer(150, 590);
            jeu.Cliquer(420, 575);
            Assert.Same(ClassDonneesGlobales.zoneLancementDes, ClassDonneesGlobales.zoneContextuelle);
            Assert.Equal(3, ClassPhaseAttaque.NbAttaquants);
            ClassPhaseAttaque.gestion_resultat.Join();
            ClassDes des = ClassDonneesGlobales.des;
            // The dice are left random here, so both outcomes are checked. If the single blue die
            // is at least the best of the 3 red, Alaska drops from 4 to 3. Otherwise Alberta
            // falls, 3 armies move in and 1 stays behind.
            if (des.deBleu1.valeur >= des.maxRouge(3))
            {
                Assert.Equal(3, a.nbArmees);
                Assert.Same(J(1), d.Proprietaire);
            }
            else
            {
                Assert.Equal(1, a.nbArmees);
                Assert.Same(J(0), d.Proprietaire);
                Assert.Equal(3, d.nbArmees);
            }
            // Closing the result goes back to choosing an attacker, with the previous attacker
            // cleared.
            jeu.Cliquer(600, 590);
            Assert.Same(ClassDonneesGlobales.zoneSelectionAttaquant, ClassDonneesGlobales.zoneContextuelle);
            Assert.Null(ClassPhaseAttaque.sousTerritoireAttaquant);
        }

        [Fact]
        public void DeplacerDesTroupes()
        {
            PartieEnPhaseAttaque();
            // From the attack phase, the next-phase button leads to movement.
            jeu.Cliquer(775, 555);
            Assert.Equal(2, ClassEtatPartie.phase);
            Assert.Same(ClassDonneesGlobales.zoneDeplacement, ClassDonneesGlobales.zoneContextuelle);
            ClassSousTerritoire s = Jeu.Pays("Alaska"), t = Jeu.Pays("Alberta"), loin = Jeu.Pays("Brésil"), ennemi = Jeu.Pays("Ontario");
            Jeu.Armees(s, J(0), 5);
            Jeu.Armees(t, J(0), 2);
            Jeu.Armees(loin, J(0), 1);
            Jeu.Armees(ennemi, J(1), 1);

            // A source country owned by the enemy is refused.
            jeu.CliquerPays(ennemi);
            Assert.Null(ClassPhaseDeplacement.sousTerritoireSource);
            Assert.Equal("Le pays source n'est pas a vous", Message);
            jeu.CliquerPays(s);
            // Brazil does not border Alaska, so clicking it makes Brazil the new source instead of
            // the destination.
            jeu.CliquerPays(loin);
            Assert.Same(loin, ClassPhaseDeplacement.sousTerritoireSource);
            jeu.CliquerPays(s);
            jeu.CliquerPays(t);
            Assert.Same(s, ClassPhaseDeplacement.sousTerritoireSource);
            Assert.Same(t, ClassPhaseDeplacement.sousTerritoireDestination);
            // With 5 armies in Alaska, at most 4 can move because one stays behind.
            Assert.Equal(4, ClassPhaseDeplacement.getUniteesADeplacer());
            // x = 200 adds one but stays at the maximum of 4. Five clicks at x = 125 bring the
            // count to 0 and no lower. Three at x = 200 set it to 3, and x = 260 moves them, so
            // Alaska goes from 5 to 2 and Alberta from 2 to 5.
            jeu.Cliquer(200, 580);
            Assert.Equal(4, ClassPhaseDeplacement.getUniteesADeplacer());
            for (int i = 0; i < 5; i++)
                jeu.Cliquer(125, 580);
            Assert.Equal(0, ClassPhaseDeplacement.getUniteesADeplacer());
            jeu.Cliquer(200, 580);
            jeu.Cliquer(200, 580);
            jeu.Cliquer(200, 580);
            jeu.Cliquer(260, 580);
            Assert.Equal(2, s.nbArmees);
            Assert.Equal(5, t.nbArmees);
            Assert.Null(ClassPhaseDeplacement.sousTerritoireSource);
        }

        [Fact]
        public void LeBoutonPhaseSuivante()
        {
            jeu.NouvellePartie(true, true);
            jeu.PlacerTout();
            jeu.PlacerTout();
            // Player 1 still has unplaced reinforcements in phase 0, so the next-phase button is
            // refused.
            jeu.Cliquer(775, 555);
            Assert.Equal("Vous devez affecter tous les renforts", Message);
            Assert.Equal(0, ClassEtatPartie.phase);
            jeu.PlacerTout();
            Assert.Equal(1, ClassEtatPartie.phase);
            jeu.Cliquer(775, 555);
            Assert.Equal(2, ClassEtatPartie.phase);
            // Ending the move phase passes the turn to player 2, who starts in phase 0 with
            // calculerRenforts armies on the reinforcement zone.
            jeu.Cliquer(775, 555);
            Assert.Equal(0, ClassEtatPartie.phase);
            Assert.Equal(1, ClassEtatPartie.indexJoueurCourant);
            Assert.Equal(ClassEtatPartie.calculerRenforts(J(1)), ClassEtatPartie.renforts);
            Assert.Same(ClassDonneesGlobales.zoneAffectationRenforts, ClassDonneesGlobales.zoneContextuelle);

            // Pendant le tour d'un joueur machine, les clics de l'humain sur le plateau et sur ce
            // bouton ne font rien.
            jeu.NouvellePartie(false, true);
            // The machine player 1 is doing its initial placement, so this click selects nothing
            // and the button leaves phase 3 and index 0 unchanged.
            jeu.CliquerPays(ClassDonneesGlobales.plateauCourant.listeSousTerritoires().First(st => st.Proprietaire == J(0)));
            Assert.Null(ClassEtatPartie.sousTerritoireSelectionne);
            jeu.Cliquer(775, 555);
            Assert.Equal(3, ClassEtatPartie.phase);
            Assert.Equal(0, ClassEtatPartie.indexJoueurCourant);
            Jeu.FinirIA();
        }

        [Fact]
        public void LeBoutonSonCoupeEtRemetLaMusique()
        {
            // The volume is set to 0 first, so the first click on the menu's sound button turns
            // the music on and the second turns it off. The click at (492, 109) closes the menu.
            ClassSon.BackMusicVolume = 0;
            jeu.Cliquer(730, 520);
            jeu.Cliquer(338, 395);
            Assert.True(ClassSon.BackMusicVolume > 0);
            jeu.Cliquer(338, 395);
            Assert.Equal(0, ClassSon.BackMusicVolume);
            jeu.Cliquer(492, 109);
            Assert.False(ClassDonneesGlobales.zonePopupMenu.Visible);
        }

        [Fact]
        public void LaSourisFaitDesClicsEtDesGlisser()
        {
            ClassPopupFermee();
            // A press and a release at the same point open the menu. So do a move of 1 px while
            // held and a release 2 px away. A move of 3 px while held followed by a release 4 px
            // away does not, because that press counts as a drag.
            Appuis(730, 520, 730, 520, 730, 520);
            Assert.True(ClassDonneesGlobales.zonePopupMenu.Visible);
            ClassPopupFermee();
            Appuis(730, 520, 731, 521, 732, 521);
            Assert.True(ClassDonneesGlobales.zonePopupMenu.Visible);
            ClassPopupFermee();
            Appuis(730, 520, 733, 521, 734, 521);
            Assert.False(ClassDonneesGlobales.zonePopupMenu.Visible);

            // Console output is captured while clicking just past x = 800, y = 600 and at x = -1,
            // and none of these clicks may print "Clic Gauche". The finally block restores
            // Console.Out for later tests.
            TextWriter sortie = Console.Out;
            StringWriter lu = new StringWriter();
            Console.SetOut(lu);
            try
            {
                jeu.Cliquer(801, 520);
                jeu.Cliquer(730, 601);
                jeu.Cliquer(-1, 520);
            }
            finally { Console.SetOut(sortie); }
            Assert.DoesNotContain("Clic Gauche", lu.ToString());
        }

        static void ClassPopupFermee()
        {
            ClassDonneesGlobales.zonePopupMenu.Visible = false;
        }

        /// <summary>
        /// Appui en (x1, y1), toujours appuyé en (x2, y2), relâché en (x3, y3).
        /// </summary>
        void Appuis(int x1, int y1, int x2, int y2, int x3, int y3)
        {
            jeu.Executer(() =>
            {
                ClassGestionSouris.gererBoutonGauche(ButtonState.Pressed, x1, y1);
                ClassGestionSouris.gererBoutonGauche(ButtonState.Pressed, x2, y2);
                ClassGestionSouris.gererBoutonGauche(ButtonState.Released, x3, y3);
            });
        }

        [Fact]
        public void LePlateauEstEcritAuDemarrage()
        {
            // The Plateau*.xml file is looked for in the current folder and must exist once
            // start-up is over.
            string[] fichiers = Directory.GetFiles(Directory.GetCurrentDirectory(), "Plateau*.xml");
            Assert.NotEmpty(fichiers);
            // Lu sans chargementPlateau, qui donnerait les pays du fichier aux joueurs de la partie.
            ClassPlateau p;
            using (FileStream f = File.OpenRead(fichiers[0]))
                p = (ClassPlateau)new System.Xml.Serialization.XmlSerializer(typeof(ClassPlateau)).Deserialize(f);
            Assert.Equal(42, p.listeSousTerritoires().Count);
        }
    }
}
