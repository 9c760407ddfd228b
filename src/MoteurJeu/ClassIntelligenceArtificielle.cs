using System;
using System.Collections.Generic;
using System.Linq;
using TalroVia.DonneesPlateau;
using TalroVia.MoteurJeu;


namespace TalroVia.MoteurJeu
{
    public abstract class ClassIntelligenceArtificielle
    {
        public static int coefdistregroupement = 1;
        const float coeff_accessibilite_profondeur = 0.33f;

        #region distances entre pays
        /// <summary>
        /// Renvoi de la distance en nombre d'armées à enlever pour traverser de source à dest
        /// </summary>
        /// <param name="terSource"></param>
        /// <param name="terDestination"></param>
        /// <returns></returns>
        public static int distanceParArmeeTraversee(ClassSousTerritoire terSource, ClassSousTerritoire terDestination)
        {
            // The search is capped at 20 steps, and only armies of countries not owned by the
            // source's owner count toward the cost.
            return distanceParArmeeTraverseeH(terSource, terDestination, terSource.Proprietaire, 20, new Dictionary<(ClassSousTerritoire, int), int>());
        }

        /// <summary>
        /// Depth-first over every neighbour; each country and depth left is worked out once and
        /// kept in dejaCalcules, so the work stays small. 1000 stands for unreachable.
        /// </summary>
        private static int distanceParArmeeTraverseeH(ClassSousTerritoire terSource, ClassSousTerritoire terDestination, ClassJoueur joueur, int profMax, Dictionary<(ClassSousTerritoire, int), int> dejaCalcules)
        {
            int retour = 0;
            if (dejaCalcules.TryGetValue((terSource, profMax), out retour))
                return retour;
            if (terSource != terDestination)
            {
                if (profMax > 0)
                {
                    retour = 1000;
                    foreach (ClassSousTerritoire voisin in terSource.Voisins)
                    {
                        // Each step adds the armies of the country entered; a country owned by
                        // joueur costs 0, so a path through one's own land is free.
                        retour = Math.Min(retour, distanceParArmeeTraverseeH(voisin, terDestination, joueur, profMax - 1, dejaCalcules) + valuationArmeeTraverse(voisin, joueur));
                    }
                }
                else
                    retour = 1000;//si on n'a plus de profondeur, on valorise le "pas du tout"
            }

            dejaCalcules[(terSource, profMax)] = retour;
            return retour;
        }

        private static int valuationArmeeTraverse(ClassSousTerritoire st, ClassJoueur joueur)
        {
            if (joueur != st.Proprietaire)
                return st.nbArmees;
            else
                return 0;
        }
        #endregion

        /// <summary>
        /// The count of neighbours plus a third of the mean accessibility of those neighbours,
        /// repeated for profondeur levels; for example 4 neighbours each scoring 3 gives 4 + 0.33 ×
        /// 3 = 4.99. A country with no neighbours divides by zero once profondeur is not 0.
        /// </summary>
        public static float accessibilitePays(ClassSousTerritoire pays, int profondeur)
        {
            float valeur = pays.Voisins.Count;
            if (profondeur != 0)
            {
                foreach (ClassSousTerritoire voisin in pays.Voisins)
                {
                    valeur += coeff_accessibilite_profondeur * accessibilitePays(voisin, profondeur - 1) / pays.Voisins.Count;
                }
            }
            return valeur;
        }
        /// <summary>
        /// Calcule du nombre d'armees pour l'attaque
        /// </summary>
        /// <param name="attaquant"></param>
        /// <param name="attaqué"></param>
        /// <returns></returns>
        public static int choixNbTroupes(ClassSousTerritoire attaquant, ClassSousTerritoire attaqué)
        {
            // valeur par defaut
            int nbtroupes = 1;
            return nbtroupes;
        }

        /// <summary>
        /// evaluer le nombre de pays possedé par territoire, cette methode est utilisé pour trouver quel territoire sera selectionner en premier.
        /// </summary>
        /// <param name="territoireaevaluer"></param>
        /// <returns></returns>
        public static int payspossede_parcontinent(ClassTerritoire territoireaevaluer)
        {
            // Counts only countries owned by the player whose turn it currently is.
            int nb = 0;
            //parcourir la liste des territoires pour trouver a quel continent il appartient     
            foreach (ClassSousTerritoire st in territoireaevaluer.ListeSousTerritoire)
            {
                //verifier si le pays appartient au joueur courant.
                if (st.Proprietaire == ClassEtatPartie.joueurCourant())
                    //incrementer le nb de pays possedé par territoire
                    nb++;
            }
            return nb;
        }
        /// <summary>
        /// avoir la meilleur regroupement possible tout continent confondu
        /// </summary>
        public static List<ClassSousTerritoire> meilleur_regroupement()
        {
            // Fixed indexes 0 to 5 assume the board lists exactly six continents in this order;
            // the one at index 0 is the starting candidate.
            List<ClassSousTerritoire> lstmeilleur = pays_regrouper_par_continent(ClassDonneesGlobales.plateauCourant.ListeTerritoires[0]);
            List<ClassSousTerritoire> lstproposer_amerique_sud = pays_regrouper_par_continent(ClassDonneesGlobales.plateauCourant.ListeTerritoires[1]);
            List<ClassSousTerritoire> lstproposer_amerique_nord = pays_regrouper_par_continent(ClassDonneesGlobales.plateauCourant.ListeTerritoires[2]);
            List<ClassSousTerritoire> lstproposer_Afrique = pays_regrouper_par_continent(ClassDonneesGlobales.plateauCourant.ListeTerritoires[3]);
            List<ClassSousTerritoire> lstproposer_Asie = pays_regrouper_par_continent(ClassDonneesGlobales.plateauCourant.ListeTerritoires[4]);
            List<ClassSousTerritoire> lstproposer_australie = pays_regrouper_par_continent(ClassDonneesGlobales.plateauCourant.ListeTerritoires[5]);
            int premieractionevalue = 0;
            int actionretourner = 0;

            //premiere strategie evalué 

            actionretourner = compare_regroupement(lstmeilleur, actionretourner, lstproposer_amerique_sud, 1);
            // A changed index means the new continent won the comparison, so its group becomes the
            // best; otherwise the previous best is kept.
            if (actionretourner != premieractionevalue)
                lstmeilleur = lstproposer_amerique_sud;
            premieractionevalue = actionretourner;
            actionretourner = compare_regroupement(lstmeilleur, actionretourner, lstproposer_amerique_nord, 2);
            if (actionretourner != premieractionevalue)
                lstmeilleur = lstproposer_amerique_nord;
            premieractionevalue = actionretourner;
            actionretourner = compare_regroupement(lstmeilleur, actionretourner, lstproposer_Afrique, 3);
            if (actionretourner != premieractionevalue)
                lstmeilleur = lstproposer_Afrique;
            premieractionevalue = actionretourner;
            actionretourner = compare_regroupement(lstmeilleur, actionretourner, lstproposer_Asie, 4);
            if (actionretourner != premieractionevalue)
                lstmeilleur = lstproposer_Asie;
            premieractionevalue = actionretourner;
            actionretourner = compare_regroupement(lstmeilleur, actionretourner, lstproposer_australie, 5);
            if (actionretourner != premieractionevalue)
                lstmeilleur = lstproposer_australie;
            return lstmeilleur;
        }

        /// <summary>
        /// comparaison entre deux continents pour avoir “continent offrant le meilleur point de departs pour le futur regroupement 
        /// </summary>
        /// <param name="sT1"></param>
        /// <param name="indexcontinent1"></param>
        /// <param name="sT2"></param>
        /// <param name="indexcontinent2"></param>
        /// <returns></returns>
        public static int compare_regroupement(List<ClassSousTerritoire> sT1, int indexcontinent1, List<ClassSousTerritoire> sT2, int indexcontinent2)
        {
            // Continent 2 wins on a higher owned-country ratio, then on a larger group, then on
            // more countries in total; every other tie keeps continent 1. For example, 3 of 9
            // owned (0.33) loses to 2 of 4 owned (0.5).
            int renvoi = indexcontinent1;
            //verifier si le pays possede par territoire si le ratio de pays possede par nb de pays dans le continent du territoire le meilleur
            if ((float)payspossede_parcontinent(ClassDonneesGlobales.plateauCourant.ListeTerritoires[indexcontinent2]) / ClassDonneesGlobales.plateauCourant.ListeTerritoires[indexcontinent2].ListeSousTerritoire.Count > (float)payspossede_parcontinent(ClassDonneesGlobales.plateauCourant.ListeTerritoires[indexcontinent1]) / ClassDonneesGlobales.plateauCourant.ListeTerritoires[indexcontinent1].ListeSousTerritoire.Count)
                renvoi = indexcontinent2;
            else if ((float)payspossede_parcontinent(ClassDonneesGlobales.plateauCourant.ListeTerritoires[indexcontinent2]) / ClassDonneesGlobales.plateauCourant.ListeTerritoires[indexcontinent2].ListeSousTerritoire.Count == (float)payspossede_parcontinent(ClassDonneesGlobales.plateauCourant.ListeTerritoires[indexcontinent1]) / ClassDonneesGlobales.plateauCourant.ListeTerritoires[indexcontinent1].ListeSousTerritoire.Count)
            {
                //sinon verifier le nb de pays regrouper pour chaque territoire si le nb du territoire du premier argument est plus grand que renvoi vaut l'indexcontinent1
                if (sT2.Count > sT1.Count)
                    renvoi = indexcontinent2;
                else if (sT2.Count == sT1.Count)//sinon si il sont égaux alors prendre le territoire avec le plus de pays au total.                
                    if (ClassDonneesGlobales.plateauCourant.ListeTerritoires[indexcontinent2].ListeSousTerritoire.Count > ClassDonneesGlobales.plateauCourant.ListeTerritoires[indexcontinent1].ListeSousTerritoire.Count)
                        renvoi = indexcontinent2;
            }
            return renvoi;
        }

        /// <summary>
        /// evaluer le regroupement des pays pour un continent passé en parametre
        /// </summary>
        /// <param name="territoireaevaluer"></param>
        public static List<ClassSousTerritoire> pays_regrouper_par_continent(ClassTerritoire territoireaevaluer)
        {
            // Two candidate groups are kept, and each new group replaces the smaller of the two,
            // so the larger group found so far survives.
            List<ClassSousTerritoire> premierlstretour = new List<ClassSousTerritoire>();
            List<ClassSousTerritoire> deuxiemmelstretour = new List<ClassSousTerritoire>();
            //parcourir la liste des territoires pour trouver a quel continent il appartient     
            foreach (ClassSousTerritoire st in territoireaevaluer.ListeSousTerritoire)
            {
                //verifier si le pays n'est pas encore dans la liste ainsi que si le proprietaire est le joueur courant
                if (st.Proprietaire == ClassEtatPartie.joueurCourant() && !(premierlstretour.Contains(st)) && !(deuxiemmelstretour.Contains(st)))
                {
                    //si ces critere sont vrai alors on ajoute le premier pays puis si il a un voisin du même propriétaire alors
                    //on l'ajoute aussi a la construction de la liste
                    if (premierlstretour.Count > deuxiemmelstretour.Count)
                    {
                        // Neighbours are limited to this continent, as in the other branch.
                        deuxiemmelstretour = new List<ClassSousTerritoire>();
                        deuxiemmelstretour.Add(st);
                        foreach (ClassSousTerritoire pays in st.Voisins)
                        {
                            if (pays.Proprietaire == ClassEtatPartie.joueurCourant() && !(premierlstretour.Contains(pays)) && territoireaevaluer.ListeSousTerritoire.Contains(pays))
                            {
                                deuxiemmelstretour.Add(pays);
                            }
                        }
                    }
                    else
                    {
                        premierlstretour = new List<ClassSousTerritoire>();
                        premierlstretour.Add(st);
                        foreach (ClassSousTerritoire pays in st.Voisins)
                        {
                            if (pays.Proprietaire == ClassEtatPartie.joueurCourant() && !(premierlstretour.Contains(pays)) && territoireaevaluer.ListeSousTerritoire.Contains(pays))
                            {
                                premierlstretour.Add(pays);
                            }
                        }
                    }
                }
            }
            //on renvoie le plus grand des deux regroupements
            if (premierlstretour.Count >= deuxiemmelstretour.Count)
                return premierlstretour;
            else
                return deuxiemmelstretour;
        }

        /// <summary>
        /// evalue les poids (coefIA) de chaque pays a attaquer
        /// </summary>
        /// <param name="lstaevaluer"></param>
        public static void eval_regroupement_pays(List<ClassSousTerritoire> lstaevaluer)
        {
            // Each country's weight is the share of its neighbours that are not enemy countries in
            // the continent of the first list entry; the weights are then scaled to sum to 1. For
            // example, 1 of 4 neighbours hostile gives 0.75 before scaling.
            float poids_total = 0;
            int taille_lstevaluer = lstaevaluer.Count();
            for (int i = 0; i < taille_lstevaluer; i++)
            {
                int nb_pays_non_lie = 0;
                //parcourir la liste des pays susceptible d'etre attaqué et prendre la premiere ligne de la strategie pour la comparaison, en effet contruire un
                //territoire autours du pays le plus au centre est plus sur qu'un territoire autours d’un pays trop excentré.
                foreach (ClassSousTerritoire pays in lstaevaluer[i].Voisins)
                {
                    if (pays.Proprietaire != ClassEtatPartie.joueurCourant() && ClassDonneesGlobales.plateauCourant.getContinent(pays) == ClassDonneesGlobales.plateauCourant.getContinent(lstaevaluer[0]))
                    {
                        nb_pays_non_lie++;
                    }
                }
                lstaevaluer[i].coefIA = 1 - ((float)nb_pays_non_lie / lstaevaluer[i].Voisins.Count);
                poids_total += lstaevaluer[i].coefIA;
            }
            // If every weight is 0, poids_total is 0 and each country gets an equal share instead;
            // an empty list leaves everything unchanged.
            for (int i = 0; i < taille_lstevaluer; i++)
            {
                lstaevaluer[i].coefIA = poids_total == 0 ? 1f / taille_lstevaluer : lstaevaluer[i].coefIA / poids_total;
            }
        }

    }
}
