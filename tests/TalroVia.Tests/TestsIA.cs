/*
 * Plays turns against a machine player whose moves run on its own thread, and watches them from
 * the test thread. The watching works by polling the shared phase, current-player index and attack
 * fields. Between turns, Partager rewrites the whole board so each check starts from known
 * ownership and army counts. Totals from ArmeesDe then show how many armies the machine added or
 * lost. Each test ends with Jeu.FinirIA so no machine thread is still running when the next test
 * starts a game.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TalroVia.DonneesPlateau;
using TalroVia.MoteurJeu;
using Xunit;

namespace TalroVia.Tests
{
    [Collection("Jeu")]
    public class TestsIA
    {
        readonly Jeu jeu;
        public TestsIA(Jeu jeu) { this.jeu = jeu; }

        static int ArmeesDe(ClassJoueur j)
        {
            // Each army a player places shows up as a rise in this sum, and each army lost in
            // combat as a fall.
            return ClassDonneesGlobales.plateauCourant.listeSousTerritoires().Where(st => st.Proprietaire == j).Sum(st => st.nbArmees);
        }

        /// <summary>
        /// Donne les pays nommés à la machine avec armeesMachine armées chacun, et tous les autres à
        /// l'humain avec 50.
        /// </summary>
        static void Partager(ClassJoueur machine, int armeesMachine, ClassJoueur humain, params string[] siens)
        {
            foreach (ClassSousTerritoire st in ClassDonneesGlobales.plateauCourant.listeSousTerritoires())
                Jeu.Armees(st, siens.Contains(st.Nom) ? machine : humain, siens.Contains(st.Nom) ? armeesMachine : 50);
        }

        /// <summary>
        /// L'humain passe ses phases d'attaque et de mouvement ; la machine joue jusqu'à lui rendre
        /// la main.
        /// </summary>
        void PasserLaMainALaMachine()
        {
            // The two clicks end the human's attack and move phases. The wait ends when the turn
            // comes back to index 0, after 30 s at most.
            jeu.Cliquer(775, 555);
            jeu.Cliquer(775, 555);
            Assert.True(Jeu.Attendre(() => ClassEtatPartie.indexJoueurCourant == 0, 30000));
        }

        [Fact]
        public void LeJoueurMachinePlaceAttaqueDeplaceEtPasseLaMain()
        {
            jeu.NouvellePartie(true, false);
            ClassJoueur humain = ClassJoueur.listeJoueurs[0], machine = ClassJoueur.listeJoueurs[1];
            // The human's initial placement hands over to the machine, whose own placement runs on
            // its thread. Once it finishes, the human is in phase 0 with full reinforcements.
            jeu.PlacerTout();
            Jeu.AttendreFinIA();
            Assert.Equal(0, ClassEtatPartie.phase);
            Assert.Equal(ClassEtatPartie.calculerRenforts(humain), ClassEtatPartie.renforts);
            // Each country starts with 1 army, so the machine holds its country count plus the 15
            // of its initial placement.
            Assert.Equal(machine.nbTerritoires + 15, ArmeesDe(machine));

            // La machine garde l'Océanie ; une seule cible faible, le Siam, borde l'Indonésie.
            Partager(machine, 1, humain, "Indonésie", "Nouvelle-Guinée", "Australie occidentale", "Australie orientale");
            Jeu.Armees(Jeu.Pays("Indonésie"), machine, 6);
            Jeu.Armees(Jeu.Pays("Siam"), humain, 1);
            // The human places, then skips attack and movement, and index 1 confirms the machine
            // has the turn.
            jeu.PlacerTout();
            jeu.Cliquer(775, 555);
            jeu.Cliquer(775, 555);
            Assert.Equal(1, ClassEtatPartie.indexJoueurCourant);

            List<string> attaques = new List<string>();
            // The value -1 means "not yet read". Each total is taken on the first poll that sees
            // phase 1 or phase 2, before any attack or move changes it.
            int armeesAvantAttaque = -1, armeesAvantMouvement = -1;
            Assert.True(Jeu.Attendre(() =>
            {
                ClassSousTerritoire a = ClassPhaseAttaque.sousTerritoireAttaquant, d = ClassPhaseAttaque.sousTerritoireDefenseur;
                if (ClassEtatPartie.phase == 1 && armeesAvantAttaque < 0)
                    armeesAvantAttaque = ArmeesDe(machine);
                if (ClassEtatPartie.phase == 2 && armeesAvantMouvement < 0)
                    armeesAvantMouvement = ArmeesDe(machine);
                // Each attacker–defender pair seen in phase 1 is recorded once. It is checked as a
                // machine country with more than 1 army attacking a neighbouring enemy country.
                if (a != null && d != null && ClassEtatPartie.phase == 1 && !attaques.Contains(a.Nom + d.Nom))
                {
                    attaques.Add(a.Nom + d.Nom);
                    Assert.Same(machine, a.Proprietaire);
                    Assert.True(a.nbArmees > 1);
                    Assert.NotSame(machine, d.Proprietaire);
                    Assert.Contains(d, a.Voisins);
                }
                return ClassEtatPartie.indexJoueurCourant == 0;
            }, 180000));
            // Before attacking, the machine holds 1 + 1 + 1 on three Oceania countries, 6 on
            // Indonesia and 3 reinforcements, for 12 in all.
            Assert.Equal(1 + 1 + 1 + 6 + 3, armeesAvantAttaque);
            Assert.Equal(new List<string> { "IndonésieSiam" }, attaques);
            // An equal total before and after the move phase shows that moves only shift armies
            // between the machine's own countries.
            Assert.Equal(armeesAvantMouvement, ArmeesDe(machine));
            Assert.Equal(0, ClassEtatPartie.phase);
            Assert.Equal(ClassEtatPartie.calculerRenforts(humain), ClassEtatPartie.renforts);
            Jeu.FinirIA();
        }

        [Fact]
        public void LeJoueurMachinePlaceSesRenfortsQuandSonGroupeNeBordeAucunEnnemi()
        {
            jeu.NouvellePartie(true, false);
            ClassJoueur humain = ClassJoueur.listeJoueurs[0], machine = ClassJoueur.listeJoueurs[1];
            jeu.PlacerTout();
            Jeu.AttendreFinIA();
            Assert.Equal(0, ClassEtatPartie.phase);
            // The machine gets six countries with 1 army each. Ending with 6 + 4 means four armies
            // were added during its turn.
            Partager(machine, 1, humain, "Vénézuela", "Brésil", "Pérou", "Argentine", "Afrique du Nord", "Amérique centrale");
            jeu.PlacerTout();
            PasserLaMainALaMachine();
            Assert.Equal(6 + 4, ArmeesDe(machine));

            // Un pays seul, dont tous les voisins sont ennemis et du même continent, pèse 0.
            Partager(machine, 1, humain, "Argentine");
            // The lone Argentina, with 1 army, ends at 1 + 3.
            jeu.PlacerTout();
            PasserLaMainALaMachine();
            Assert.Equal(1 + 3, ArmeesDe(machine));
            Jeu.FinirIA();
        }

        [Fact]
        public void LeJoueurMachineNeDeplaceQueVersSesPaysEtFinitSonMouvement()
        {
            jeu.NouvellePartie(true, false);
            ClassJoueur humain = ClassJoueur.listeJoueurs[0], machine = ClassJoueur.listeJoueurs[1];
            jeu.PlacerTout();
            Jeu.AttendreFinIA();
            // Vénézuela et Brésil sont chacun le premier voisin de l'autre ; tous leurs voisins
            // ennemis tiennent 50 armées, donc la machine n'attaque pas.
            Partager(machine, 6, humain, "Vénézuela", "Brésil");
            // The search runs as a task limited to 10 s, so a search that never returns fails the
            // test instead of blocking it. The expected result is four times the 50 armies on each
            // human country.
            Task<int> distance = Task.Run(() => ClassIntelligenceArtificielle.distanceParArmeeTraversee(Jeu.Pays("Vénézuela"), Jeu.Pays("Alaska")));
            Assert.True(distance.Wait(10000));
            Assert.Equal(4 * 50, distance.Result);
            jeu.PlacerTout();
            // The human's armies are saved per country so they can be checked after the machine's
            // turn, showing it took or moved nothing into them.
            Dictionary<string, int> armeesHumain = ClassDonneesGlobales.plateauCourant.listeSousTerritoires().Where(st => st.Proprietaire == humain).ToDictionary(st => st.Nom, st => st.nbArmees);
            PasserLaMainALaMachine();
            // The total is 6 + 6 on the two countries plus 3 reinforcements, so nothing was lost.
            Assert.Equal(6 + 6 + 3, ArmeesDe(machine));
            Assert.All(armeesHumain, p => Assert.Equal(p.Value, Jeu.Pays(p.Key).nbArmees));
            Jeu.FinirIA();
        }

        [Fact]
        public void UnePartieDeDeuxMachinesAvanceSeule()
        {
            jeu.NouvellePartie(false, false);
            // With two machines the game runs with no clicks. It must first reach the second
            // player's initial placement and then player 1's reinforcement phase, within 20 s
            // each.
            Assert.True(Jeu.Attendre(() => ClassEtatPartie.phase == 3 && ClassEtatPartie.indexJoueurCourant == 1, 20000));
            Assert.True(Jeu.Attendre(() => ClassEtatPartie.phase == 0 && ClassEtatPartie.indexJoueurCourant == 0, 20000));
            Jeu.FinirIA();
        }
    }
}
