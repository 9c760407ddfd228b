using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework.Input;
using TalroVia;
using TalroVia.DonneesPlateau;
using TalroVia.MoteurJeu;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalroVia.Tests
{
    /// <summary>
    /// Le vrai GameRisk, construit et mené d'une image sur un fil à lui, qui garde le contexte
    /// graphique : tout ce qui touche l'affichage passe par Executer.
    /// </summary>
    public sealed class Jeu : IDisposable
    {
        readonly BlockingCollection<Action> travaux = new BlockingCollection<Action>();
        public GameRisk Partie;

        public Jeu()
        {
            Thread fil = new Thread(() => { foreach (Action a in travaux.GetConsumingEnumerable()) a(); });
            fil.IsBackground = true;
            fil.Start();
            Executer(() =>
            {
                System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
                Partie = new GameRisk();
                Partie.RunOneFrame();
            });
            // Le logo reste deux secondes de jeu, et une image n'avance le temps que d'une
            // demi-seconde au plus : ensuite chaque image dessine les zones.
            for (int i = 0; i < 5; i++)
            {
                Thread.Sleep(500);
                Executer(() => Partie.RunOneFrame());
            }
        }

        public void Executer(Action action)
        {
            ExceptionDispatchInfo erreur = null;
            using (ManualResetEventSlim fait = new ManualResetEventSlim())
            {
                travaux.Add(() =>
                {
                    try { action(); }
                    catch (Exception e) { erreur = ExceptionDispatchInfo.Capture(e); }
                    fait.Set();
                });
                fait.Wait();
            }
            if (erreur != null)
                erreur.Throw();
        }

        /// <summary>
        /// Un appui puis un relâchement au même point, en coordonnées de la fenêtre.
        /// </summary>
        public void Cliquer(int x, int y)
        {
            Executer(() =>
            {
                ClassGestionSouris.gererBoutonGauche(ButtonState.Pressed, x, y);
                ClassGestionSouris.gererBoutonGauche(ButtonState.Released, x, y);
            });
        }

        public void CliquerPays(ClassSousTerritoire st)
        {
            Cliquer((int)st.armeesDisplayPosition.X, (int)st.armeesDisplayPosition.Y + 60);
        }

        /// <summary>
        /// Menu, Nouveau jeu, « - » jusqu'à 2 joueurs, « + » jusqu'au compte voulu, le type de
        /// chaque ligne, puis Valider.
        /// </summary>
        public void NouvellePartie(params bool[] humains)
        {
            Cliquer(730, 520);
            Cliquer(400, 135);
            while (ClassJoueur.listeJoueurs.Count > 2)
                Cliquer(600, 180);
            while (ClassJoueur.listeJoueurs.Count < humains.Length)
                Cliquer(600, 145);
            for (int i = 0; i < humains.Length; i++)
                if (ClassJoueur.listeJoueurs[i].estHumain != humains[i])
                    Cliquer(510, 180 + 22 * i);
            Cliquer(210, 374);
        }

        /// <summary>
        /// Sélectionne un pays du joueur courant et y place tous ses renforts.
        /// </summary>
        public void PlacerTout()
        {
            CliquerPays(ClassDonneesGlobales.plateauCourant.listeSousTerritoires().First(st => st.Proprietaire == ClassEtatPartie.joueurCourant()));
            Cliquer(340, 560);
        }

        public static void Armees(ClassSousTerritoire st, ClassJoueur j, int n)
        {
            st.Proprietaire = j;
            st.Armee.Clear();
            st.ajouterSoldat(n);
        }

        public static ClassSousTerritoire Pays(string nom)
        {
            return ClassDonneesGlobales.plateauCourant.rechercheSousTerritoireParNom(nom);
        }

        /// <summary>
        /// Attend la fin du fil du joueur machine, changement de phase compris.
        /// </summary>
        public static void AttendreFinIA()
        {
            Assert.True(Attendre(() => ClassMoteurIA.threadmoteurIA == null || !ClassMoteurIA.threadmoteurIA.IsAlive, 120000));
        }

        /// <summary>
        /// Rend la main aux humains et attend la fin du fil du joueur machine ; un changement de
        /// phase en cours a le temps de finir.
        /// </summary>
        public static void FinirIA()
        {
            foreach (ClassJoueur j in ClassJoueur.listeJoueurs)
                j.estHumain = true;
            Thread.Sleep(200);
            AttendreFinIA();
        }

        /// <summary>
        /// Attend jusqu'à timeout ms que la condition soit vraie.
        /// </summary>
        public static bool Attendre(Func<bool> condition, int timeout)
        {
            DateTime fin = DateTime.Now.AddMilliseconds(timeout);
            while (!condition())
            {
                if (DateTime.Now > fin)
                    return false;
                Thread.Sleep(50);
            }
            return true;
        }

        public void Dispose()
        {
            Executer(() => Partie.Dispose());
            travaux.CompleteAdding();
        }
    }

    [CollectionDefinition("Jeu")]
    public class CollectionJeu : ICollectionFixture<Jeu>
    {
    }
}
