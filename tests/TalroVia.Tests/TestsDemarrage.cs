/*
 * Checks the state that the shared Jeu fixture leaves after start-up. It covers the board's counts
 * of continents, countries and borders, hit-testing that maps each country's army label back to
 * that country, and a click on the menu button. These tests share the static game data with the
 * other classes of the "Jeu" collection, so the menu test puts back what it changes.
 */
using System.Collections.Generic;
using System.Linq;
using TalroVia.DonneesPlateau;
using TalroVia.MoteurJeu;
using Xunit;

namespace TalroVia.Tests
{
    [Collection("Jeu")]
    public class TestsDemarrage
    {
        readonly Jeu jeu;
        public TestsDemarrage(Jeu jeu) { this.jeu = jeu; }

        [Fact]
        public void LePlateauAQuaranteDeuxPaysSixContinentsEtQuatreVingtDeuxFrontieres()
        {
            ClassPlateau p = ClassDonneesGlobales.plateauCourant;
            Assert.Equal(6, p.ListeTerritoires.Count);
            Assert.Equal(42, p.listeSousTerritoires().Count);
            Assert.Equal(82, p.Voisinages.Length);
            // Une frontière et sa retournée sont égales, donc un seul élément d'un ensemble.
            Assert.Equal(82, new HashSet<ClassVoisinage>(p.Voisinages.Concat(p.Voisinages.Select(v => new ClassVoisinage(v.voisin2, v.voisin1)))).Count);
        }

        [Fact]
        public void UnClicSurLeNombreDArmeesDUnPaysTrouveCePaysEtLaMerAucun()
        {
            // Runs on the fixture's thread through Executer, which rethrows any failed assertion
            // here on the test thread.
            jeu.Executer(() =>
            {
                foreach (ClassSousTerritoire st in ClassDonneesGlobales.plateauCourant.listeSousTerritoires())
                    Assert.Same(st, ClassDetectionClicTerritoire.TerritoireEnXY((int)st.armeesDisplayPosition.X, (int)st.armeesDisplayPosition.Y));
                // The point (5, 430) must fall outside every country, so the lookup returns null
                // there.
                Assert.Null(ClassDetectionClicTerritoire.TerritoireEnXY(5, 430));
            });
        }

        [Fact]
        public void UnClicSurLeBoutonMenuOuvreLeMenu()
        {
            // Hiding the menu first makes the assertion prove that the click opened it. Hiding it
            // again afterwards hands the next test a closed menu.
            ClassDonneesGlobales.zonePopupMenu.Visible = false;
            jeu.Cliquer(730, 520);
            Assert.True(ClassDonneesGlobales.zonePopupMenu.Visible);
            ClassDonneesGlobales.zonePopupMenu.Visible = false;
        }
    }
}
