using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

//Librairies de serialization XML
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TalroVia.DonneesPlateau
{
    //---------------CLASSE PLATEAU (main)-----------------------------
    [XmlTypeAttribute]
    public class ClassPlateau
    {
        [XmlAttribute]
        public string AliasTerritoire = "Territoire";
        [XmlAttribute]
        public string AliasSousTerritoire = "Sous-Territoire";

        [XmlAttribute]
        public string Nom;

        [XmlAttribute]
        public string FondCarte;

        [XmlIgnoreAttribute]
        public Texture2D spriteFondCarte;

        [XmlElementAttribute]
        public Vector2 TailleCarte;

        /// <summary>
        /// The file name is "Plateau" followed by today's date in German short format, for example
        /// Plateau31.12.2024.xml, written to the working directory.
        /// </summary>
        public void sauvegardePlateau()
        {
            XmlSerializer xmlSer = new XmlSerializer(this.GetType());
            System.IO.TextWriter wrFile = new StreamWriter("Plateau" + DateTime.Today.ToString("d", new CultureInfo("de-DE")) + ".xml");           
            xmlSer.Serialize(wrFile, this);
            wrFile.Close();
        }

        //Champ ListeTerritoires
        [XmlElement("Territoire")]
        public List<ClassTerritoire> ListeTerritoires = new List<ClassTerritoire>();

        //Propriété Voisinages
        // An array, because XmlSerializer fills a list that a getter returns without calling the
        // setter, and this getter builds a new list on each call.
        [XmlArray]
        public ClassVoisinage[] Voisinages
        {
            // Builds each undirected link once: a pair is skipped if it was already added in the
            // opposite direction, so A-B and B-A give a single entry. Contains relies on how
            // ClassVoisinage compares two instances.
            get
            {
                // On declare la liste des voisinages
                List<ClassVoisinage> laListeVoisinages = new List<ClassVoisinage>();
                // on parcours tous les sous-territoires
                foreach (ClassTerritoire unTerritoire in ListeTerritoires)
                {
                    foreach (ClassSousTerritoire unSousTerritoire in unTerritoire.ListeSousTerritoire)
                    {                         
                        // On parcours les voisins
                        foreach (ClassSousTerritoire unVoisin in unSousTerritoire.Voisins)
                        {
                            // Si le lien n'existe pas dans l'autre sens
                            if (laListeVoisinages.Contains(new ClassVoisinage(unVoisin, unSousTerritoire)) == false)
                            {
                                // On cree le lien avec unSousTerritoire à gauche et unVoisin à droite
                                ClassVoisinage unVoisinage = new ClassVoisinage(unSousTerritoire, unVoisin);
                                // On ajoute le lien dans la liste
                                laListeVoisinages.Add(unVoisinage);  
                            }
                        }
                    }
                }
                // On retourne la liste des liens de voisinages
                return laListeVoisinages.ToArray();
            }
            // Rebuilds neighbour lists in both directions from each link, skipping neighbours
            // already present so repeated links add no duplicates. The link ends are taken from
            // this board by name, since those of a board read back from XML are copies.
            set
            {
                // On parcours les liens de voisinages
                foreach (ClassVoisinage unLien in value)
                {
                    ClassVoisinage unVoisinage = new ClassVoisinage(rechercheSousTerritoireParNom(unLien.voisin1.Nom), rechercheSousTerritoireParNom(unLien.voisin2.Nom));
                    // On parcours tous les sous-territoires
                    foreach (ClassTerritoire unTerritoire in ListeTerritoires)
                    {
                        foreach (ClassSousTerritoire unSousTerritoire in unTerritoire.ListeSousTerritoire)
                        {
                            // Si le sous-territoire est le premier membre du voisinage
                            if (unSousTerritoire == unVoisinage.voisin1)
                            {
                                // Si le sous territoire de gauche du lien n'a pas déjà le sous territoire de droite dans sa liste de voisins
                                if (unSousTerritoire.Voisins.Contains(unVoisinage.voisin2) == false)
                                {
                                    // On ajoute le voisin de droite du lien à la liste des voisins du sous-territoire
                                    unSousTerritoire.Voisins.Add(unVoisinage.voisin2);
                                }
                            }
                            // Idem si le sous-territoire est le deuxieme membre du voisinage
                            if (unSousTerritoire == unVoisinage.voisin2)
                            {
                                // Si le sous territoire de droite du lien n'a pas déjà le sous territoire de gauche dans sa liste de voisins
                                if (unSousTerritoire.Voisins.Contains(unVoisinage.voisin1) == false)
                                {
                                    // On ajoute le voisin de gauche du lien à la liste des voisins du sous-territoire
                                    unSousTerritoire.Voisins.Add(unVoisinage.voisin1);
                                }
                            }
                        }
                    }
                }


            }
        }
        
        /// <summary>
        /// Returns a new flat list on every call, in territory order, so callers may change it
        /// without touching the board.
        /// </summary>
        public List<ClassSousTerritoire> listeSousTerritoires()
        {
            List<ClassSousTerritoire> listeST = new List<ClassSousTerritoire>();
            foreach (ClassTerritoire T in ListeTerritoires)
            {
                listeST.AddRange(T.ListeSousTerritoire);
            }
            return listeST;
        }

        /// <summary>
        /// Returns null when no name matches; the first match wins if names repeat.
        /// </summary>
        public ClassSousTerritoire rechercheSousTerritoireParNom(String nom)
        {
            foreach (ClassSousTerritoire ST in listeSousTerritoires())
            {
                if (ST.Nom == nom)
                {
                    return ST;
                }
            }
            Console.WriteLine("Sous-territoire correspondant à : " + nom + " non trouvé !");
            return null;
        }

        /// <summary>
        /// Returns a new board and leaves this instance unchanged. External resolution is turned
        /// off on the reader.
        /// </summary>
        public ClassPlateau chargementPlateau(String filename)
        {

            //je passe en param le chemin du fichier
            XmlTextReader reader = new XmlTextReader(filename);
            reader.XmlResolver = null;
            try
            {
                return chargementPlateau(reader);
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Reads a board where the reader stands. Each owner read back is a copy of its own, so it
        /// is replaced by the player of the same name in ClassJoueur.listeJoueurs, if there is one;
        /// the territory counts of those players are then the ones of the board read.
        /// </summary>
        public ClassPlateau chargementPlateau(XmlReader reader)
        {
            XmlSerializer xmlUnSerialiser = new XmlSerializer(typeof(ClassPlateau));
            ClassPlateau plateau = (ClassPlateau)xmlUnSerialiser.Deserialize(reader);
            foreach (ClassJoueur j in ClassJoueur.listeJoueurs)
            {
                j.nbTerritoires = 0;
            }
            foreach (ClassSousTerritoire st in plateau.listeSousTerritoires())
            {
                if (st.Proprietaire != null)
                {
                    st.Proprietaire = ClassJoueur.listeJoueurs.Find(j => j.Nom == st.Proprietaire.Nom) ?? st.Proprietaire;
                }
            }
            return plateau;
        }

        /// <summary>
        /// A missing overlay is only logged; that sub-territory keeps a null overlay and is then
        /// skipped when the map is drawn.
        /// </summary>
        internal void loadSprites(ContentManager content)
        {
            spriteFondCarte = content.Load<Texture2D>("Plateaux//" + FondCarte);

            foreach (ClassSousTerritoire sousTerritoire in listeSousTerritoires())
            {
                try
                {
                    sousTerritoire.calque = content.Load<Texture2D>("Plateaux/SurbrillancePays2/" + sousTerritoire.Nom);
                }
                catch
                {
                    Console.WriteLine("Calque du sous territoire " +sousTerritoire.Nom+ " non chargé");
                }
            }
                    
        }

        /// <summary>
        /// If no territory contains the sub-territory, an empty new territory is returned rather
        /// than null; if several do, the last one wins.
        /// </summary>
        public ClassTerritoire getContinent(ClassSousTerritoire sT)
        {
            ClassTerritoire continent = new ClassTerritoire(); 
            foreach (ClassTerritoire T in ListeTerritoires)
            {
                if (T.ListeSousTerritoire.Contains(sT))
                    continent = T;
            }
            return continent;
        }

        public int nombreSousTerritoiresPossedes(ClassJoueur j)
        {
            int nb = 0;
            foreach (ClassSousTerritoire sT in listeSousTerritoires())
            {
                if (sT.Proprietaire == j)
                {
                    nb++;
                }
            }
            return nb;
        }

        /// <summary>
        /// Removes soldiers one at a time so any bookkeeping in enleverSoldat runs for each
        /// soldier.
        /// </summary>
        internal void viderSoldats()
        {
            foreach (ClassSousTerritoire sousTerritoire in listeSousTerritoires())
            {
                while (sousTerritoire.nbArmees != 0)
                    sousTerritoire.enleverSoldat();
            }           
        }
    }
}
