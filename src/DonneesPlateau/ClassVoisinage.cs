/*
 * Undirected link between two sub-territories that XmlSerializer can read and write, which needs
 * the public parameterless constructor. Equality ignores direction, so a link from A to B equals
 * one from B to A, and the hash keeps to the same rule.
 */
using System.Xml.Serialization;

namespace TalroVia.DonneesPlateau
{
    public class ClassVoisinage
    {
        [XmlElement]
        public ClassSousTerritoire voisin1;
        [XmlElement]
        public ClassSousTerritoire voisin2;

        public ClassVoisinage() { }

        public ClassVoisinage(ClassSousTerritoire v1, ClassSousTerritoire v2)
        {
            voisin1 = v1;
            voisin2 = v2;
        }

        public override bool Equals(object obj)
        {
            // The ends are compared with ==, both straight and crossed, and an object of any other
            // type is never equal.
            if (obj.GetType() == this.GetType())
                if (((ClassVoisinage)obj).voisin1 == voisin1 &&
                    ((ClassVoisinage)obj).voisin2 == voisin2 ||
                    ((ClassVoisinage)obj).voisin1 == voisin2 &&
                    ((ClassVoisinage)obj).voisin2 == voisin1)
                    return true;
                else
                    return false;
            else
                return false;
        }

        /// <summary>
        /// Built from both ends by reference and in either order, like Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(voisin1) ^ System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(voisin2);
        }

    }
}
