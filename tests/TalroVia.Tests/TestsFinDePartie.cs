/*
 * Plays the two ways a turn can end a player's game, using human players and clicks. In one, the
 * last enemy country is conquered and the game stops in phase 4. In the other, one player is
 * eliminated and the turn stays with the player who eliminated them. Ownership is rewritten
 * directly with Jeu.Armees, and Conquerir forces the dice so that each attack wins.
 */
using System.Linq;
using TalroVia.DonneesPlateau;
using TalroVia.MoteurJeu;
using Xunit;

namespace TalroVia.Tests
{
    [Collection("Jeu")]
    public class TestsFinDePartie
    {
        readonly Jeu jeu;
        public TestsFinDePartie(Jeu jeu) { this.jeu = jeu; }

        /// <summary>
        /// Attaque par des clics, les dés étant réglés pendant qu'ils roulent pour que l'attaquant
        /// gagne.
        /// </summary>
        void Conquerir(ClassSousTerritoire a, ClassSousTerritoire d)
        {
            jeu.CliquerPays(a);
            jeu.CliquerPays(d);
            // After these two clicks the dice are rolling. Setting red to 6 and blue to 1 before
            // the result is read makes the attacker win.
            jeu.Cliquer(150, 590);
            jeu.Cliquer(420, 575);
            ClassDonneesGlobales.des.deRouge1.valeur = 6;
            ClassDonneesGlobales.des.deBleu1.valeur = 1;
            // Joining the result thread settles the new owner before the check.
            ClassPhaseAttaque.gestion_resultat.Join();
            Assert.Same(a.Proprietaire, d.Proprietaire);
        }

        static void Donner(ClassJoueur j, int armees)
        {
            foreach (ClassSousTerritoire st in ClassDonneesGlobales.plateauCourant.listeSousTerritoires())
                Jeu.Armees(st, j, armees);
        }

        [Fact]
        public void ConquerirLeDernierPaysTermineLaPartie()
        {
            jeu.NouvellePartie(true, true);
            // The first two calls are the initial placements of the two players. The third is
            // player 1's reinforcements, which leaves player 1 in the attack phase.
            jeu.PlacerTout();
            jeu.PlacerTout();
            jeu.PlacerTout();
            ClassJoueur j1 = ClassJoueur.listeJoueurs[0], j2 = ClassJoueur.listeJoueurs[1];
            // Player 1 owns all 42 countries except Alberta, which goes to player 2 with 1 army.
            // Taking Alberta therefore leaves player 2 with nothing.
            Donner(j1, 5);
            Jeu.Armees(Jeu.Pays("Alberta"), j2, 1);
            Conquerir(Jeu.Pays("Alaska"), Jeu.Pays("Alberta"));

            Assert.Equal(4, ClassEtatPartie.phase);
            Assert.Equal(j1.Nom + " a conquis le monde!", ClassDonneesGlobales.zoneOverlayMessage.message);
            // Once the result is closed, a click on a country selects nothing, and the next-phase
            // button leaves phase 4 unchanged.
            jeu.Cliquer(600, 590);
            jeu.CliquerPays(Jeu.Pays("Alaska"));
            Assert.Null(ClassEtatPartie.sousTerritoireSelectionne);
            jeu.Cliquer(775, 555);
            Assert.Equal(4, ClassEtatPartie.phase);
        }

        [Fact]
        public void LeTourResteAuJoueurQuiEnElimineUnAutre()
        {
            jeu.NouvellePartie(true, true, true);
            // With three players, three placements cover the initial round and the fourth is
            // player 1's reinforcements. Each following pair of clicks ends an attack phase and a
            // move phase, passing the turn on, until player 3 (index 2) is attacking.
            for (int i = 0; i < 4; i++)
                jeu.PlacerTout();
            jeu.Cliquer(775, 555);
            jeu.Cliquer(775, 555);
            jeu.PlacerTout();
            jeu.Cliquer(775, 555);
            jeu.Cliquer(775, 555);
            jeu.PlacerTout();
            Assert.Equal(2, ClassEtatPartie.indexJoueurCourant);
            Assert.Equal(1, ClassEtatPartie.phase);
            ClassJoueur j1 = ClassJoueur.listeJoueurs[0], j2 = ClassJoueur.listeJoueurs[1], j3 = ClassJoueur.listeJoueurs[2];
            // Player 1 gets everything except Alaska (player 3, 10 armies) and Alberta (player 2,
            // 1 army). Player 3 then takes Alberta, which eliminates player 2.
            Donner(j1, 5);
            Jeu.Armees(Jeu.Pays("Alaska"), j3, 10);
            Jeu.Armees(Jeu.Pays("Alberta"), j2, 1);
            Conquerir(Jeu.Pays("Alaska"), Jeu.Pays("Alberta"));

            // Player 2 is removed from the list, so player 3 moves from index 2 to index 1 and
            // keeps the turn in phase 1. Closing the result and two more clicks then pass the turn
            // to player 1 in phase 0.
            Assert.Equal(new[] { j1, j3 }, ClassJoueur.listeJoueurs);
            Assert.Same(j3, ClassEtatPartie.joueurCourant());
            Assert.Equal(1, ClassEtatPartie.phase);
            jeu.Cliquer(600, 590);
            jeu.Cliquer(775, 555);
            Assert.Equal(2, ClassEtatPartie.phase);
            jeu.Cliquer(775, 555);
            Assert.Same(j1, ClassEtatPartie.joueurCourant());
            Assert.Equal(0, ClassEtatPartie.phase);
        }
    }
}
