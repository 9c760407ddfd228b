/*
 * Holds the whole state of a running game in static fields: the current player index, the phase
 * number, the reinforcements left to place and two selected sub-territories. terminerPhase drives
 * the turn cycle: initial placement with 15 soldiers per player, then for each player
 * reinforcements, attack and movement. At each step it swaps the one click handler on
 * ClassZoneJeu, sets the context bar and starts a new AI thread for a computer player.
 * demarrerPartie and reprendrePartie bring a new or loaded game into this cycle. victoireDefaite
 * reports a win and removes beaten players.
 */
using TalroVia.AffichageJeu;
using TalroVia.DonneesPlateau;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
namespace TalroVia.MoteurJeu
{
    public static class ClassEtatPartie
    {
        /// <summary>
        /// Index into ClassJoueur.listeJoueurs; passerAuJoueurSuivant wraps it to 0 after the last
        /// player, and victoireDefaite moves it down when an earlier player is removed.
        /// </summary>
        public static int indexJoueurCourant;

        /// <summary>
        /// Stays false until the first game starts; demarrerPartie reads it to know whether a click
        /// handler from an earlier game must be taken off.
        /// </summary>
        public static bool partieEnCours = false;
        /// <summary>
        /// Holds one of the numbers 0 to 4 described in the summary further down; 4 has no PHASES
        /// name, and inside this class only terminerPartie sets it.
        /// </summary>
        public static int phase;
        /// <summary>
        /// Built once when the class is first used, from the type of a throwaway
        /// ClassInstanciedEtatPartie, and shared by all callers.
        /// </summary>
        public static XmlSerializer serializer = new XmlSerializer(new ClassInstanciedEtatPartie().GetType());
        /// <summary>
        /// 0 : phase de renforts
        /// 1 : phase d'attaque
        /// 2 : phase de mouvement
        /// 3 : placement initial
        /// 4 : partie terminée
        /// </summary>

        public static int renforts;
        /// <summary>
        /// Les numéros de phase 0 à 3 ci-dessus, nommés ; la partie terminée (4) n'a pas de nom.
        /// </summary>
        public static class PHASES
        {
            public const int RENFORTS = 0;
            public const int ATTAQUE = 1;
            public const int MANOEUVRES = 2;
            public const int PLACEMENT_INITIAL = 3;
        }
        /// <summary>
        /// When true, victoireDefaite checks the current player's mission instead of the territory
        /// count; demarrerPartie always resets it to false.
        /// </summary>
        public static bool modeMissions;
        
        private static ClassSousTerritoire sTS;
        /// <summary>
        /// Setting it also copies the sub-territory's overlay texture to zoneJeu.calque, so the
        /// highlight on the board follows the selection; null clears both.
        /// </summary>
        public static ClassSousTerritoire sousTerritoireSelectionne
        {
            get { return sTS; }
            set { sTS = value; if (value == null) { ClassDonneesGlobales.zoneJeu.calque = null; } else { ClassDonneesGlobales.zoneJeu.calque = value.calque; Console.WriteLine("Territoire Sélectionné : " + sTS.Nom); } }}

        



        private static ClassSousTerritoire sTSb;
        /// <summary>
        /// A second selection that works the same way, mirrored into zoneJeu.calqueb.
        /// </summary>
        public static ClassSousTerritoire sousTerritoireSelectionneBis
        {
            get { return sTSb; }
            set { sTSb = value; if (value == null) { ClassDonneesGlobales.zoneJeu.calqueb = null; } else { ClassDonneesGlobales.zoneJeu.calqueb = value.calque; Console.WriteLine("Territoire Sélectionné bis : " + sTSb.Nom); } }
        }


        public static string phaseString()
        {
            switch (phase)
            {
                case PHASES.RENFORTS:
                    return "Phase de renforts";
                case PHASES.ATTAQUE:
                    return "Phase d'attaque";
                case PHASES.MANOEUVRES:
                    return "Phase de mouvement";
                case PHASES.PLACEMENT_INITIAL:
                    return "Placement initial";
                case 4:
                    return "Partie terminée";
            }
            // Any number outside 0 to 4 gives null.
            return null;
        }
        public static void demarrerPartie()
        {
            // Runs before the deal below, which then adds one soldier to each sub-territory it
            // hands out.
            ClassDonneesGlobales.plateauCourant.viderSoldats();
            // A game already running still has the click handler of its current phase attached.
            // Removing it here stops two handlers from answering the same click once the placement
            // handler is added below. Removing a delegate that is not attached does nothing.
            if (partieEnCours)
            {
                switch (phase)
                {
                    case PHASES.RENFORTS:
                        TalroVia.AffichageJeu.ClassZoneJeu.ClicSurSousTerritoireEvent -= new EventHandler(ClassZoneJeu_ClicSurSousTerritoireRenforts);
                        break;
                    case PHASES.ATTAQUE:
                        TalroVia.AffichageJeu.ClassZoneJeu.ClicSurSousTerritoireEvent -= new EventHandler(ClassZoneJeu_ClicSurSousTerritoireAttaque);
                        break;
                    case PHASES.MANOEUVRES:
                        ClassZoneJeu.ClicSurSousTerritoireEvent -= new EventHandler(ClassZoneJeu_ClicSurSousTerritoireDeplacement);
                        break;
                    case PHASES.PLACEMENT_INITIAL:
                        ClassZoneJeu.ClicSurSousTerritoireEvent -= new EventHandler(ClassZoneJeu_ClicSurSousTerritoireRenforts);
                        break;
                    case 4:
                        break;
                }
            }

            // Each new game begins with initial placement by player 1, with missions off and 15
            // soldiers to place.
            phase = PHASES.PLACEMENT_INITIAL;
            modeMissions = false;
            indexJoueurCourant = 0;
            repartitionPays();
            // Clears both selections and shows the reinforcement bar before the first player
            // places anything.
            initialiserPhaseRenforts();
            renforts = 15;
            ClassZoneJeu.ClicSurSousTerritoireEvent += new EventHandler(ClassZoneJeu_ClicSurSousTerritoireRenforts);
            ClassDonneesGlobales.zoneOverlayMessage.PopText("Tour du joueur " + (indexJoueurCourant + 1));
            // Set before the AI thread starts, so the flag is already true while a computer player
            // moves.
            partieEnCours = true;
            if (!joueurCourant().estHumain)
            {
                ClassMoteurIA.threadmoteurIA = new System.Threading.Thread(ClassMoteurIA.JoueurMachine);
                ClassMoteurIA.threadmoteurIA.Start();
            }
        }
        /// <summary>
        /// Puts a loaded game in play: the click handler and the context bar of the loaded phase,
        /// as the phase changes set them, and the computer player's thread when it is his turn.
        /// The handlers of the game that was running are taken off first.
        /// </summary>
        public static void reprendrePartie()
        {
            // All three handlers are removed, whatever phase was running before, so only the
            // handler added below remains; removing one that is absent does nothing.
            ClassZoneJeu.ClicSurSousTerritoireEvent -= new EventHandler(ClassZoneJeu_ClicSurSousTerritoireRenforts);
            ClassZoneJeu.ClicSurSousTerritoireEvent -= new EventHandler(ClassZoneJeu_ClicSurSousTerritoireAttaque);
            ClassZoneJeu.ClicSurSousTerritoireEvent -= new EventHandler(ClassZoneJeu_ClicSurSousTerritoireDeplacement);
            // Clears both selections and sets the reinforcement bar, which the attack and movement
            // cases then replace.
            initialiserPhaseRenforts();
            switch (phase)
            {
                case PHASES.ATTAQUE:
                    ClassPhaseAttaque.initialisePhaseAttaque();
                    ClassDonneesGlobales.zoneContextuelle = ClassDonneesGlobales.zoneSelectionAttaquant;
                    ClassZoneJeu.ClicSurSousTerritoireEvent += new EventHandler(ClassZoneJeu_ClicSurSousTerritoireAttaque);
                    break;
                case PHASES.MANOEUVRES:
                    ClassDonneesGlobales.zoneContextuelle = ClassDonneesGlobales.zoneDeplacement;
                    ClassZoneJeu.ClicSurSousTerritoireEvent += new EventHandler(ClassZoneJeu_ClicSurSousTerritoireDeplacement);
                    break;
                case 4:
                    break;
                // Reinforcements and initial placement share the same click handler. renforts is
                // not recomputed here, so it keeps its current value.
                default:
                    ClassZoneJeu.ClicSurSousTerritoireEvent += new EventHandler(ClassZoneJeu_ClicSurSousTerritoireRenforts);
                    break;
            }
            partieEnCours = true;
            ClassDonneesGlobales.zoneOverlayMessage.PopText("Tour du joueur " + (indexJoueurCourant + 1));
            // A finished game gets no AI thread, even when the stored current player is a
            // computer.
            if (phase != 4 && !joueurCourant().estHumain)
            {
                ClassMoteurIA.threadmoteurIA = new System.Threading.Thread(ClassMoteurIA.JoueurMachine);
                ClassMoteurIA.threadmoteurIA.Start();
            }
        }

        /// <summary>
        /// Methode appelée par la zone d'action du jeu.
        /// Permet de passer a la phase suivante ou de passer au joueur suivant
        /// </summary>
        public static void terminerPhase()
        {
            switch (phase)
            {

                case PHASES.RENFORTS: // cas renforts


                    // Leaving reinforcements needs every soldier placed: renforts counts down in
                    // affecterRenfort and must reach exactly 0.
                    if (renforts != 0)
                    {
                        ClassDonneesGlobales.zoneOverlayMessage.PopText("Vous devez affecter tous les renforts");
                    }
                    else
                    {
                        // Attack setup runs before the phase switches. A computer player then gets
                        // its thread, and the click handler changes from reinforcements to attack.
                        ClassPhaseAttaque.initialisePhaseAttaque();
                        phase = PHASES.ATTAQUE;
                        ClassDonneesGlobales.zoneContextuelle = ClassDonneesGlobales.zoneSelectionAttaquant;
                        if (!joueurCourant().estHumain)
                        {
                            ClassMoteurIA.threadmoteurIA = new System.Threading.Thread(ClassMoteurIA.JoueurMachine);
                            ClassMoteurIA.threadmoteurIA.Start();
                        }
                        TalroVia.AffichageJeu.ClassZoneJeu.ClicSurSousTerritoireEvent -= new EventHandler(ClassZoneJeu_ClicSurSousTerritoireRenforts);
                        ClassZoneJeu.ClicSurSousTerritoireEvent += new EventHandler(ClassZoneJeu_ClicSurSousTerritoireAttaque);
                    }
                    break;
                case PHASES.ATTAQUE: // cas attaque ..
                    phase = PHASES.MANOEUVRES;
                    // Selections made during the attack are cleared so the movement phase starts
                    // with none.
                    sousTerritoireSelectionne = null;
                    sousTerritoireSelectionneBis = null;
                    ClassDonneesGlobales.zoneContextuelle = ClassDonneesGlobales.zoneDeplacement;
                    if (!joueurCourant().estHumain)
                    {
                        ClassMoteurIA.threadmoteurIA = new System.Threading.Thread(ClassMoteurIA.JoueurMachine);
                        ClassMoteurIA.threadmoteurIA.Start();
                    }
                    ClassZoneJeu.ClicSurSousTerritoireEvent -= new EventHandler(ClassZoneJeu_ClicSurSousTerritoireAttaque);
                    ClassZoneJeu.ClicSurSousTerritoireEvent += new EventHandler(ClassZoneJeu_ClicSurSousTerritoireDeplacement);



                    break;
                case PHASES.MANOEUVRES: // cas deplacement ..
                    // Movement ends the turn: the next player, wrapping after the last, starts
                    // reinforcements with calculerRenforts soldiers, and clicks go to the
                    // reinforcement handler.
                    passerAuJoueurSuivant();
                    phase = PHASES.RENFORTS;
                    initialiserPhaseRenforts();
                    renforts = calculerRenforts(joueurCourant());
                    if (!joueurCourant().estHumain)
                    {
                        ClassMoteurIA.threadmoteurIA = new System.Threading.Thread(ClassMoteurIA.JoueurMachine);
                        ClassMoteurIA.threadmoteurIA.Start();
                    }

                    ClassZoneJeu.ClicSurSousTerritoireEvent -= new EventHandler(ClassZoneJeu_ClicSurSousTerritoireDeplacement);
                    ClassZoneJeu.ClicSurSousTerritoireEvent += new EventHandler(ClassZoneJeu_ClicSurSousTerritoireRenforts);
                    break;
                case PHASES.PLACEMENT_INITIAL://cas placement initial
                    if (renforts != 0)
                    {
                        ClassDonneesGlobales.zoneOverlayMessage.PopText("Vous devez affecter tous les renforts");
                    }
                    else
                    {
                        // Example with three players: index 0 and index 1 each hand over to the
                        // next player with 15 soldiers. When index 2 finishes, play wraps to index
                        // 0 and the first reinforcement phase begins. The click handler stays on
                        // reinforcements throughout.
                        if (indexJoueurCourant == ClassJoueur.listeJoueurs.Count - 1)
                        {
                            passerAuJoueurSuivant();
                            phase = PHASES.RENFORTS;
                            initialiserPhaseRenforts();
                            renforts = calculerRenforts(joueurCourant());
                        }
                        else
                        {
                            passerAuJoueurSuivant();
                            phase = PHASES.PLACEMENT_INITIAL;
                            initialiserPhaseRenforts();
                            renforts = 15;
                        }
                        ClassDonneesGlobales.zoneOverlayMessage.PopText("Tour du joueur " + (indexJoueurCourant + 1));

                    }
                    // Runs whether or not the placement was accepted, so a computer player whose
                    // soldiers are not all placed gets a new thread for the same turn.
                    if (!joueurCourant().estHumain)
                    {
                        ClassMoteurIA.threadmoteurIA = new System.Threading.Thread(ClassMoteurIA.JoueurMachine);
                        ClassMoteurIA.threadmoteurIA.Start();
                    } 
                    break;
                // In the finished phase, ending the phase again calls terminerPartie with the
                // current player.
                case 4:
                    terminerPartie(joueurCourant());
                    break;

            }



        }

        /// <summary>
        /// Initialise l'UI pour la phase de placement des renforts
        /// </summary>
        public static void initialiserPhaseRenforts()
        {
            sousTerritoireSelectionne = null;
            sousTerritoireSelectionneBis = null;
            ClassDonneesGlobales.zoneContextuelle = ClassDonneesGlobales.zoneAffectationRenforts;
        }

        static void ClassZoneJeu_ClicSurSousTerritoireRenforts(object sender, EventArgs e)
        {
            // Clicking the selected sub-territory a second time deselects it.
            if (sousTerritoireSelectionne == (sender as ClassSousTerritoire))
            {
                sousTerritoireSelectionne = null;
            }
            else
            {
                // Only the current player's sub-territories can be selected; any other click
                // clears the selection and shows a message using the board's alias for
                // sub-territories.
                if ((sender as ClassSousTerritoire).Proprietaire != joueurCourant())
                {
                    sousTerritoireSelectionne = null;
                    ClassDonneesGlobales.zoneOverlayMessage.PopText("Ce " + ClassDonneesGlobales.plateauCourant.AliasSousTerritoire + " ne vous appartient pas !");
                    Console.WriteLine("Erreur : " + (sender as ClassSousTerritoire).Nom + " n'appartient pas au joueur courant !");
                }
                else
                {
                    sousTerritoireSelectionne = (sender as ClassSousTerritoire);
                }
            }

        }

        static void ClassZoneJeu_ClicSurSousTerritoireDeplacement(object sender, EventArgs e)
        {



            // Movement and attack clicks are handled entirely by their phase classes.
            ClassPhaseDeplacement.ClicSousTerritoire(sender as ClassSousTerritoire);


        }

        static void ClassZoneJeu_ClicSurSousTerritoireAttaque(object sender, EventArgs e)
        {
            ClassPhaseAttaque.ClicSousTerritoire(sender as ClassSousTerritoire);
        }

        /// <summary>
        /// Returns null when the index is past the end of the list.
        /// </summary>
        public static ClassJoueur joueurCourant()
        {
            if (indexJoueurCourant < ClassJoueur.listeJoueurs.Count)
            {
                return ClassJoueur.listeJoueurs[indexJoueurCourant];
            }
            else
            {
                return null;
            }
        }
        public static ClassJoueur joueurSuivant()
        {
            // Wraps like passerAuJoueurSuivant but leaves the index unchanged: with three players
            // and index 2, it returns the player at 0.
            if (indexJoueurCourant + 1 == ClassJoueur.listeJoueurs.Count)
            {
                return ClassJoueur.listeJoueurs[0];
            }
            else
            {
                return ClassJoueur.listeJoueurs[indexJoueurCourant + 1];
            }

        }
        public static void passerAuJoueurSuivant()
        {
            // Example with three players: 0 becomes 1, 1 becomes 2 and 2 becomes 0.
            if (indexJoueurCourant + 1 == ClassJoueur.listeJoueurs.Count)
            {
                indexJoueurCourant = 0;
            }
            else
            {
                indexJoueurCourant++;
            }
        }
        /// <summary>
        /// Calcule le nombre de renforts pour le joueur
        /// </summary>
        /// <param name="j"></param>
        /// <returns></returns>
        public static int calculerRenforts(ClassJoueur j)
        {
            // One soldier per three sub-territories owned, rounded down, plus the bonus of every
            // fully held territory, with a floor of 3. For example, 11 owned and a bonus of 2 give
            // 3 + 2 = 5, while 7 owned and no bonus give 2, which is raised to 3.
            int result = ClassDonneesGlobales.plateauCourant.nombreSousTerritoiresPossedes(j) / 3;

            result += calculerBonus(j);




            if (result < 3)
            {
                return 3;
            }
            else
            {
                return result;
            }

        }

        /// <summary>
        /// Fonction qui retour la bonus de territoire en renforts qui revient au joueur.
        /// </summary>
        /// <param name="j"></param>
        /// <returns></returns>
        private static int calculerBonus(ClassJoueur j)
        {
            int result = 0;
            foreach (ClassTerritoire t in ClassDonneesGlobales.plateauCourant.ListeTerritoires)
            {
                // Each territory for which possedeTerritoireComplet(j) holds adds its
                // ValeurRenforts; the result is 0 when none does.
                if (t.possedeTerritoireComplet(j))
                {

                    result += t.ValeurRenforts;
                }
            }
            return result;
        }
        /// <summary>
        /// affecte les soldats des renforts en statiobnnaiire dans la sous territoire selectionnné sur le plateau de jeu
        /// </summary>
        /// <param name="nb"></param>
        internal static void affecterRenfort(int nb)
        {
            if (sousTerritoireSelectionne == null)
            {
                Console.WriteLine("Pas de Sous territoire selectionné pour affecter les renforts");
                ClassDonneesGlobales.zoneOverlayMessage.PopText("Pas de " + ClassDonneesGlobales.plateauCourant.AliasSousTerritoire + " selectionne");

            }
            else
            {
                // The whole request is refused when it exceeds what is left: with 5 left, nb = 3
                // places three and leaves 2, while nb = 6 places nothing. A nb of 0 or less passes
                // the check and adds nothing.
                if (renforts - nb >= 0)
                {
                    for (int i = 0; i < nb; i++)
                    {

                        sousTerritoireSelectionne.ajouterSoldat();


                        // The counter drops with each soldier added and reaches 0 when all are
                        // placed.
                        renforts--;



                    }
                    Console.WriteLine(nb + "renforts affectés en " + sousTerritoireSelectionne.Nom);


                }
                else
                {
                    ClassDonneesGlobales.zoneOverlayMessage.PopText("Pas assez de renforts disponibles");

                }
            }


        }

        /// <summary>
        /// Fonction qui retourne le resultat de la partie.
        /// </summary>
        /// <returns> Retourne vrai si un joueur gagne, faux sinon.</returns>
        public static bool victoireDefaite()
        {

            // A win returns true at once, before any beaten player is removed.
            if (modeMissions)
            {
                if (joueurCourant().mission.accompli(joueurCourant()))
                {

                    ClassDonneesGlobales.zoneOverlayMessage.PopText(joueurCourant().Nom + " a reussi sa mission!");
                    return true;

                }
            }
            else
            {
                // Without missions, the current player wins only by owning exactly 42
                // sub-territories.
                if (joueurCourant().nbTerritoires == 42)
                {

                    ClassDonneesGlobales.zoneOverlayMessage.PopText(joueurCourant().Nom + " a conquis le monde!");
                    return true;

                }

            }
            // Le code suivant n'est executé que si le joueur courant n'a pas reussi sa mission ou n'a pas conquis la planète.
            // verifie si il reste des joueurs avec des territoires    
            for (int i = 0; i < ClassJoueur.listeJoueurs.Count; )
            {
                // i advances only when nothing is removed, because RemoveAt shifts the next player
                // into slot i. The turn stays with the current player, who moves down one slot
                // when a player before him is removed.
                if (ClassJoueur.listeJoueurs[i].nbTerritoires == 0)
                {
                    // Example: players A, B, C, D with C current at index 2. If B has no territory
                    // it is removed at i = 1, C moves to slot 1 and the index becomes 1, so the
                    // turn is still C's.
                    ClassDonneesGlobales.zoneOverlayMessage.PopText(ClassJoueur.listeJoueurs[i].Nom + " a perdu");
                    ClassJoueur.listeJoueurs.RemoveAt(i);
                    if (i < indexJoueurCourant)
                        indexJoueurCourant--;
                }
                else
                {
                    i++;
                }

            }


            // Beaten players may have been removed here, but no winner was found.
            return false;
        }

        private static void repartitionPays()
        {
            // répartit aléatoirement les territoires entre les differents joueurs

            Random r = new Random();

            int nbJoueurs = ClassJoueur.listeJoueurs.Count;
            List<ClassSousTerritoire> pays = new List<ClassSousTerritoire>();
            foreach (ClassSousTerritoire st in ClassDonneesGlobales.plateauCourant.listeSousTerritoires())
            {
                pays.Add(st);
            }
            foreach (ClassJoueur j in ClassJoueur.listeJoueurs)
            {
                // Each player in list order takes count / players + 1 random picks while any
                // remain. For example, 42 sub-territories and 4 players give 42 / 4 + 1 = 11 each
                // to the first three players and the last 9 to the fourth.
                for (int i = 0; i <= ClassDonneesGlobales.plateauCourant.listeSousTerritoires().Count / ClassJoueur.listeJoueurs.Count; i++)
                {
                    if (pays.Count != 0)
                    {
                        int countrandom = r.Next(pays.Count);
                        Console.WriteLine("r= "+countrandom);
                        // Setting the owner raises that player's territory count, and each dealt
                        // sub-territory receives one soldier.
                        pays[countrandom].Proprietaire = j;
                        pays[countrandom].ajouterSoldat();
                        // Removing the pick stops any sub-territory from being dealt twice.
                        pays.RemoveAt(countrandom);
                    }

                }
            }

        }

        /// <summary>
        /// Phase 4 has no click handler, so no more moves are made; a new game starts from the
        /// popup menu as usual.
        /// </summary>
        public static void terminerPartie(ClassJoueur vainqueur)
        {
            // Phase 4 makes phaseString report the end of the game, and reprendrePartie starts no
            // AI thread for it.
            phase = 4;
            ClassZoneJeu.ClicSurSousTerritoireEvent -= new EventHandler(ClassZoneJeu_ClicSurSousTerritoireAttaque);
        }

    }
}
