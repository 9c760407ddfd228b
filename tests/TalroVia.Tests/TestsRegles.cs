/*
 * Checks the reinforcement and combat rules on the shared Jeu fixture. Each test starts a new
 * game, writes ownership, armies and dice straight into the static game state, then calls
 * ClassEtatPartie and ClassPhaseAttaque and checks what they changed.
 */
using System.Linq;
using TalroVia.DonneesPlateau;
using TalroVia.MoteurJeu;
using Xunit;

namespace TalroVia.Tests
{
    /// <summary>
    /// Les règles sur lesquelles reposent les tâches : renforts et combat.
    /// </summary>
    [Collection("Jeu")]
    public class TestsRegles
    {
        readonly Jeu jeu;
        public TestsRegles(Jeu jeu) { this.jeu = jeu; }

        /// <summary>
        /// Gives every sub-territory on the board an owner: j1 when its name is listed in pourJ1,
        /// j2 otherwise. Each call therefore overrides all previous ownership.
        /// </summary>
        static void Proprietaires(ClassJoueur j1, ClassJoueur j2, params string[] pourJ1)
        {
            foreach (ClassSousTerritoire st in ClassDonneesGlobales.plateauCourant.listeSousTerritoires())
                st.Proprietaire = pourJ1.Contains(st.Nom) ? j1 : j2;
        }

        [Fact]
        public void LesRenfortsSontLesPaysSurTroisPlusLesContinentsEtAuMoinsTrois()
        {
            jeu.NouvellePartie(true, true);
            ClassJoueur j1 = ClassJoueur.listeJoueurs[0], j2 = ClassJoueur.listeJoueurs[1];
            Proprietaires(j1, j2, "Indonésie", "Nouvelle-Guinée", "Australie occidentale", "Australie orientale",
                "Vénézuela", "Brésil", "Pérou", "Argentine", "Egypte");
            // 9 / 3 + Océanie 2 + Amérique du Sud 2 ; 33 / 3 + Europe 5 + Asie 7 + Amérique du Nord 5
            Assert.Equal(7, ClassEtatPartie.calculerRenforts(j1));
            Assert.Equal(28, ClassEtatPartie.calculerRenforts(j2));
            // Now j1 holds only Egypte: 1 / 3 gives 0 and no continent, so the floor of three
            // applies.
            Proprietaires(j1, j2, "Egypte");
            Assert.Equal(3, ClassEtatPartie.calculerRenforts(j1));
        }

        /// <summary>
        /// Règle les dés et le nombre d'armées, puis fait régler le combat par ClassPhaseAttaque.
        /// </summary>
        static void Combat(int armeesDefenseur, int[] rouges, int[] bleus)
        {
            ClassSousTerritoire a = Jeu.Pays("Alaska"), d = Jeu.Pays("Alberta");
            // Both countries are reset on each call, which undoes any conquest left by the
            // previous one.
            Jeu.Armees(a, ClassJoueur.listeJoueurs[0], 5);
            Jeu.Armees(d, ClassJoueur.listeJoueurs[1], armeesDefenseur);
            ClassPhaseAttaque.sousTerritoireAttaquant = a;
            ClassPhaseAttaque.sousTerritoireDefenseur = d;
            ClassPhaseAttaque.NbAttaquants = rouges.Length;
            ClassDes des = ClassDonneesGlobales.des;
            ClassDe[] r = { des.deRouge1, des.deRouge2, des.deRouge3 };
            // Only the first rouges.Length red dice are written, matching NbAttaquants. The second
            // blue die is only written when two blue values are given.
            for (int i = 0; i < rouges.Length; i++)
                r[i].valeur = rouges[i];
            des.deBleu1.valeur = bleus[0];
            if (bleus.Length > 1)
                des.deBleu2.valeur = bleus[1];
            des.deBleu1.finRoulement.Set();
            ClassPhaseAttaque.gerer_resultat_attaque();
        }

        /// <summary>
        /// Losses are measured from the counts Combat sets: five in Alaska and armeesDefenseur in
        /// Alberta. Alberta must still belong to player 1.
        /// </summary>
        static void Pertes(int perteAttaquant, int perteDefenseur, int armeesDefenseur)
        {
            Assert.Equal(5 - perteAttaquant, Jeu.Pays("Alaska").nbArmees);
            Assert.Equal(armeesDefenseur - perteDefenseur, Jeu.Pays("Alberta").nbArmees);
            Assert.Same(ClassJoueur.listeJoueurs[1], Jeu.Pays("Alberta").Proprietaire);
        }

        [Fact]
        public void LeCombatCompareLesPlusHautsDesEtDonneLesEgalitesAuDefenseur()
        {
            jeu.NouvellePartie(true, true);
            // A tie on the highest dice, 5 against 5, goes to the defender, so Alaska loses one.
            Combat(1, new[] { 5, 2, 1 }, new[] { 5 });
            Pertes(1, 0, 1);
            // 6 beats 5, so Alberta falls to zero and is taken. The two attacking dice move two
            // armies in, leaving Alaska with 5 - 2 = 3.
            Combat(1, new[] { 6, 1 }, new[] { 5 });
            Assert.Same(ClassJoueur.listeJoueurs[0], Jeu.Pays("Alberta").Proprietaire);
            Assert.Equal(2, Jeu.Pays("Alberta").nbArmees);
            Assert.Equal(3, Jeu.Pays("Alaska").nbArmees);
            Combat(3, new[] { 4 }, new[] { 1, 4 });
            Pertes(1, 0, 3);
            // Sorted, 6 and 4 face 5 and 3. Both pairs go to the attacker, so Alberta loses two.
            Combat(3, new[] { 6, 2, 4 }, new[] { 5, 3 });
            Pertes(0, 2, 3);
            Combat(2, new[] { 6, 5 }, new[] { 5, 4 });
            Assert.Same(ClassJoueur.listeJoueurs[0], Jeu.Pays("Alberta").Proprietaire);
            Combat(3, new[] { 6, 2 }, new[] { 5, 4 });
            Pertes(1, 1, 3);
            // 4 loses to 5 and the 4-4 tie goes to the defender, so Alaska loses two.
            Combat(3, new[] { 4, 4 }, new[] { 5, 4 });
            Pertes(2, 0, 3);
            Jeu.Armees(Jeu.Pays("Alaska"), ClassJoueur.listeJoueurs[0], 1);
            ClassPhaseAttaque.sousTerritoireAttaquant = Jeu.Pays("Alaska");
            ClassPhaseAttaque.sousTerritoireDefenseur = Jeu.Pays("Alberta");
            ClassPhaseAttaque.attaque();
            Assert.Equal("Attaque impossible : une seule armee", ClassDonneesGlobales.zoneOverlayMessage.message);
        }
    }
}
