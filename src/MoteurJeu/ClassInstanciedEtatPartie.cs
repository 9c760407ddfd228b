/*
 * Lets XmlSerializer save and restore ClassEtatPartie's static fields, which it cannot reach
 * directly. Each property reads or writes one static field, so the object has no state of its own.
 * Serializing a fresh instance captures the current player index, phase, reinforcements and
 * mission mode, and deserializing writes them straight back into ClassEtatPartie.
 */
using System.Xml.Serialization;

namespace TalroVia.MoteurJeu
{
    public class ClassInstanciedEtatPartie
    {
        /// <summary>
        /// XmlSerializer handles only public members, so these properties are public.
        /// </summary>
        [XmlElement]
        public int indexJoueurCourant
        {
            get { return ClassEtatPartie.indexJoueurCourant; }
            set { ClassEtatPartie.indexJoueurCourant = value; }
        }

        [XmlElement]
        public int phase
        {
            get { return ClassEtatPartie.phase; }
            set { ClassEtatPartie.phase = value; }
        }

        [XmlElement]
        public int renforts
        {
            get { return ClassEtatPartie.renforts; }
            set { ClassEtatPartie.renforts = value; }
        }

        [XmlElement]
        public bool modeMissions
        {
            get { return ClassEtatPartie.modeMissions; }
            set { ClassEtatPartie.modeMissions = value; }
        }        
    }
}
