using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework.Input;
using TalroVia;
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
