using System;
using System.Xml;
using System.Xml.Serialization;
using System.Threading;

namespace TalroVia.DonneesPlateau
{
    /// <summary>
    /// Only valeur and valeurApparente are written as XML attributes; finRoulement is excluded, and
    /// couleur is serialized as an element.
    /// </summary>
    [XmlType()]
    public class ClassDe
    {

        #region attributs

        [XmlAttribute("Valeur")]
        public int valeur = 1;
        [XmlAttribute("Valeur Apparente")]
        public int valeurApparente = 1;
        [XmlIgnore()]
        public AutoResetEvent finRoulement;
        public string couleur;

        //évenement de changement de valeur d'affichage
        public event EventHandler valeurApparenteModifiee;

        //random comun aux instances de dés
        static Random randomize = new Random();

        //simulation du roulement
        Thread roulement;

        #endregion

        #region methodes

        /// <summary>
        /// Constructeur de la classe des D pour les définir de couleurs différentes
        /// </summary>
        public ClassDe(string color)
        {
            couleur = color;
            // Created unsignalled so a waiter blocks until the first roll has finished.
            finRoulement = new AutoResetEvent(false);
        }


        /// <summary>
        /// Méthode simulant le roulement du dé en tirant des valeurs apparentes que l'utilisateurs peut voir plusieurs fois par secondes. Passage par des évenements simulant le déplacement du dé
        /// </summary>
        private void rouler(object valeurLancee)
        {
            // Locking on the instance makes a second Lancer wait for the running animation to end
            // before it starts its own.
            lock (this)
            {
                // Cleared at the start so a Set left over from an earlier roll cannot release a
                // waiter early.
                finRoulement.Reset();

                //le roulement dure arbitrairement 20 ticks
                for (int i = 0; i < 20; i++)
                {
                    //générer une valeur
                    valeurApparente = randomize.Next(1, 7);

                    //signaler un changement de l'affichage
                    valeurApparenteModifiee(this, new EventArgs());

                    // Twenty ticks of 250 ms give a roll that lasts about five seconds.
                    Thread.Sleep(250);
                }

                //remettre la valeur d'affichage finale, celle de ce lancer
                valeurApparente = (int)valeurLancee;

                //signaler un changement de l'affichage
                valeurApparenteModifiee(this, new EventArgs());

                //sécurité
                finRoulement.Set();
            }
        }

        /// <summary>
        /// Méthode simulant un lancer de dé simulé par l'utilisateur
        /// </summary>
        /// <returns></returns>
        public int Lancer()
        {
            // The result is drawn before the animation starts and returned at once, so callers
            // know it while faces are still being shown; Next(1, 7) gives 1 to 6.
            valeur = randomize.Next(1, 7);
            // The animation runs on its own thread, so valeurApparenteModifiee handlers are called
            // off the calling thread and must not be null when it fires.
            roulement = new Thread(rouler);
            roulement.Start(valeur);
            Console.WriteLine("Dé lancé : valeur resultante ="+valeur.ToString());
            return valeur;
        }

        #endregion
    }
}
