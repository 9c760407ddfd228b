using System;
using System.Linq;
using TalroVia.DonneesPlateau;

namespace TalroVia.MoteurJeu
{
    //fonction static pour permettre de deplacer les soldats d'un pays en fonctions des liaisons
    public static class ClassPhaseDeplacement
    {
        /// <summary>
        /// Source and destination are stored in the game state, so other phases see and share the
        /// same selection.
        /// </summary>
        public static ClassSousTerritoire sousTerritoireSource { get { return ClassEtatPartie.sousTerritoireSelectionne; } set { ClassEtatPartie.sousTerritoireSelectionne = value; } }
        public static ClassSousTerritoire sousTerritoireDestination { get { return ClassEtatPartie.sousTerritoireSelectionneBis; } set { ClassEtatPartie.sousTerritoireSelectionneBis = value; } }
        static int unitees_a_deplacer = 0;

        public static int getUniteesADeplacer()
        {
            return unitees_a_deplacer;
        }

        public static void initialisePhaseDeplacement()
        {
            sousTerritoireSource = null;
            sousTerritoireDestination = null;
            unitees_a_deplacer = 0;
        }
        public static void setSource(ClassSousTerritoire sT)
        {            
            if (sT != null)//si le choix n'est pas nul
                if (sT.Proprietaire == ClassEtatPartie.joueurCourant())//si le joueur possede le pays 
                    sousTerritoireSource = sT;//il devient la source
                else
                    ClassDonneesGlobales.zoneOverlayMessage.PopText("Le pays source n'est pas a vous");
        }
        public static void setDestination(ClassSousTerritoire sT)
        { 
            if (sT != null)//si le choix n'est pas nul
                if (sT.Proprietaire == ClassEtatPartie.joueurCourant())//si le joueur possede le pays 
                    sousTerritoireDestination = sT;//il devient la destination
                else
                    ClassDonneesGlobales.zoneOverlayMessage.PopText("Le pays de destination n'est pas a vous");
        }

        /// <summary>
        /// Click cycle: first click picks the source, clicking the source cancels, clicking the
        /// destination clears it, a neighbour becomes the destination, and any other region
        /// restarts with that region as source.
        /// </summary>
        internal static void ClicSousTerritoire(ClassSousTerritoire sT)
        {
            if (sT != null)
                if (sousTerritoireSource == null)//si la source n'a pas encore ete choisie
                {
                    setSource(sT);//on met le sousterritoire en source
                    sousTerritoireDestination = null;//destination est null
                }
                else
                {
                    if (sT == sousTerritoireSource)//si le sous territoire est la source
                        initialisePhaseDeplacement();//on annule les choix
                    else
                    {
                        if (sT == sousTerritoireDestination)//si le territoire est choisi comme destination
                            sousTerritoireDestination = null;//on remet Destination à null
                        else// si il ne sont ni la source ni la destination
                        {
                            if (sousTerritoireSource.Voisins.Contains(sT))//si territoire est voisin de la source
                            {
                                // Defaults to moving every unit but one, since a region must keep
                                // at least one army; with 5 armies, 4 move.
                                unitees_a_deplacer = sousTerritoireSource.nbArmees - 1;//on choisit par defaut le plus d'unitees a déplacer
                                setDestination(sT);//et c'est la destination
                            }
                            else
                            {
                                initialisePhaseDeplacement();//on recommence
                                setSource(sT);//le nouveau territoire devient la source
                            }
                        }
                    }
                }
        }

        /// <summary>
        /// Selections are reset after each move so the next move starts from scratch.
        /// </summary>
        public static void deplacer()
        {
            if (sousTerritoireDestination != null)//si la destination est choisie
            {
                sousTerritoireSource.deplacerSoldats(sousTerritoireDestination, unitees_a_deplacer);//deplace les soldats
                initialisePhaseDeplacement();
            }
            else
            {
                ClassDonneesGlobales.zoneOverlayMessage.PopText("selectionnez d'abord les territoires");
            }
        }

        public static void diminuer()
        {
            if (unitees_a_deplacer - 1 >= 0)//si il y aun troupe possible à retirer
                unitees_a_deplacer -= 1;//on retire
        }

        /// <summary>
        /// Keeps the count at most armies minus one; needs a chosen source.
        /// </summary>
        public static void augmenter()
        {
            if (unitees_a_deplacer + 1 < sousTerritoireSource.nbArmees)// si au moins 1 unitée de la source peut encore sortir
                unitees_a_deplacer += 1;//on ajoute un soldat à deplacer
        }
    }
}
