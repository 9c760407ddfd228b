/*
 * Resolves attacks between two territories: it chooses the pair, rolls the dice, and applies
 * losses or a conquest. The attacker and defender live in ClassEtatPartie's two selection fields,
 * reached through properties, so this class shares state with any other code that uses that
 * selection. A pair is set either by clicks through ClicSousTerritoire or directly through
 * setAttaquant and setDefenseur. attaque then checks the pair, rolls, blocks territory clicks and
 * starts gestion_resultat. That thread waits for the roll, compares the dice, calls pertes or
 * conquete, and finally attaque_terminee clears the pair and re-enables clicks.
 */
using System;
using System.Linq;
using TalroVia.DonneesPlateau;
using System.Threading;

namespace TalroVia.MoteurJeu
{
    public class NotATerritoryException : Exception
    {
        public NotATerritoryException() : base()
        {
        }
    }

    public static class ClassPhaseAttaque
    {
        /// <summary>
        /// Holds the last defender dice count computed by NbDefenseurs. It is the answer when the
        /// defender is null, for example after attaque_terminee, and it is 0 until the first
        /// computation.
        /// </summary>
        private static int lastNbDef;
        /// <summary>
        /// The defender and attacker properties are aliases for
        /// ClassEtatPartie.sousTerritoireSelectionneBis and sousTerritoireSelectionne, so setting
        /// either one changes the game's selection.
        /// </summary>
        public static ClassSousTerritoire sousTerritoireDefenseur
        {
            get
            {
                return ClassEtatPartie.sousTerritoireSelectionneBis;
            }
            set
            {
                ClassEtatPartie.sousTerritoireSelectionneBis = value;
            }
        }
        public static ClassSousTerritoire sousTerritoireAttaquant
        {
            get
            {
                return ClassEtatPartie.sousTerritoireSelectionne;
            }
            set
            {
                ClassEtatPartie.sousTerritoireSelectionne = value;
            }
        }
        /// <summary>
        /// Number of attacking dice. It is read by the dice comparison and passed to
        /// deplacerSoldats on a conquest. It is not bounded here, so callers must set it (the AI
        /// uses Math.Min(3, armies - 1)); initialisePhaseAttaque resets it to 1.
        /// </summary>
        public static int NbAttaquants;//->max 3 attaquants
        /// <summary>
        /// Defender dice: 2 when the defender has more than one army, otherwise 1. A defender with
        /// 3 armies rolls 2, and one with a single army rolls 1. Each read while a defender is set
        /// also refreshes lastNbDef.
        /// </summary>
        public static int NbDefenseurs//->max 2 defenseurs 
        {
            get
            {
                if (sousTerritoireDefenseur != null)
                {
                    if (sousTerritoireDefenseur.nbArmees>1)
                    {
                        lastNbDef=2;
                    }
                    else
                    {
                        lastNbDef= 1;
                    }
                    return lastNbDef;
                }
                else
                    return lastNbDef;
            }
        }
        /// <summary>
        /// Thread running gerer_resultat_attaque for the latest attack. Each successful attaque
        /// call replaces it, and the AI joins it to wait for the outcome.
        /// </summary>
        public static Thread gestion_resultat;

        /// <summary>
        /// Clearing both properties also clears ClassEtatPartie's selected territories.
        /// </summary>
        public static void initialisePhaseAttaque()
        {
            sousTerritoireDefenseur = null;
            sousTerritoireAttaquant = null;
            NbAttaquants = 1;
            ClassDonneesGlobales.zoneSelectionAttaquant.nbSoldatsDefaut();
        }

        /// <summary>
        /// Null, and territories not owned by the current player, are ignored, leaving the previous
        /// attacker in place.
        /// </summary>
        public static void setAttaquant(ClassSousTerritoire sT)
        {
            if (sT != null)
            {
                if(sT.Proprietaire == ClassEtatPartie.joueurCourant())
                    sousTerritoireAttaquant = sT;
                
            }
        }

        /// <summary>
        /// Accepts only a territory not owned by the current player. Adjacency is not checked here;
        /// attaque checks it.
        /// </summary>
        public static void setDefenseur(ClassSousTerritoire sT)
        {
            if (sT != null)
            {
                if (sT.Proprietaire != ClassEtatPartie.joueurCourant())
                    sousTerritoireDefenseur = sT;
            }
        }

        /// <summary>
        /// Clicking one's own territory toggles it as the attacker and always drops the defender.
        /// Clicking an enemy territory requires an attacker first. It then toggles that territory
        /// as the defender if it borders the attacker; otherwise it shows a message and leaves the
        /// selection unchanged.
        /// </summary>
        internal static void ClicSousTerritoire(ClassSousTerritoire sT)
        {
            if (sT != null)
            {
                if (sT.Proprietaire == ClassEtatPartie.joueurCourant())
                {
                    if (sT == sousTerritoireAttaquant)
                    {
                        sousTerritoireAttaquant = null;
                    }
                    else
                    {
                        sousTerritoireAttaquant = sT; 
                    }
                    sousTerritoireDefenseur = null;
                }
                else
                {
                    if (sousTerritoireAttaquant != null)
                    {
                        if (sT == sousTerritoireDefenseur)
                        {
                            sousTerritoireDefenseur = null;
                        }
                        else
                        {
                            if (sousTerritoireAttaquant.Voisins.Contains(sT))
                            {
                                sousTerritoireDefenseur = sT;
                            }
                            else
                            {
                                ClassDonneesGlobales.zoneOverlayMessage.PopText("Vous devez attaquer un territoire voisin");
                            }
                        }
                    }
                    else
                    {
                        ClassDonneesGlobales.zoneOverlayMessage.PopText("Selectionnez d'abord l'attaquant");
                    }
                }
            }
        }

        public static void attaque()
        {
            // Checks run in this order: attacker set, defender set, adjacency, then more than one
            // army in Armee. Each failure shows a message (adjacency writes to the console
            // instead) and starts nothing.
            if (sousTerritoireAttaquant == null)
            {
                ClassDonneesGlobales.zoneOverlayMessage.PopText("Selectionner l'attaquant!");
            }
            else
            {
                if (sousTerritoireDefenseur == null)
                {
                    ClassDonneesGlobales.zoneOverlayMessage.PopText("Selectionner le defenseur!");
                }
                else
                {
                    if (sousTerritoireAttaquant.Voisins.Contains(sousTerritoireDefenseur))
                    {
                        if (sousTerritoireAttaquant.Armee.Count > 1)
                        {
                            // Switches the contextual panel to the dice-launch zone before the
                            // roll.
                            ClassDonneesGlobales.zoneContextuelle = ClassDonneesGlobales.zoneLancementDes;
                            // A signal left by an earlier roll or by "Terminer attaque" is cleared,
                            // so the result waits for this roll.
                            ClassDonneesGlobales.des.deBleu1.finRoulement.Reset();
                            ClassDonneesGlobales.des.lancerLesDes();

                            // attaque_debutee runs before Start so that clicks are blocked before
                            // the result thread can call attaque_terminee. In the other order, a
                            // fast result could leave clicks disabled.
                            gestion_resultat = new Thread(gerer_resultat_attaque);
                            attaque_debutee();
                            gestion_resultat.Start();
                        }
                        else
                        {
                            ClassDonneesGlobales.zoneOverlayMessage.PopText("Attaque impossible : une seule armee");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Impossible d'attaquer un territoire non-frontalier!");
                    }
                }
            }
        }

        public static void gerer_resultat_attaque()
        {
            // Waits only on the first blue die's finRoulement signal, which attaque reset before
            // rolling.
            ClassDonneesGlobales.des.deBleu1.finRoulement.WaitOne();

            // Ties favour the defender in every comparison. With one defender die, the defender
            // holds at most one army, so a red maximum above the blue one is a conquest.
            if (NbDefenseurs == 1)
            {
                if (ClassDonneesGlobales.des.maxBleu(1) >= ClassDonneesGlobales.des.maxRouge(NbAttaquants))
                {
                    pertes(1, 0);
                }
                else//max rouge>max bleu 
                {
                    conquete();
                }
            }
            else//def = 2
            {
                if (NbAttaquants == 1)
                {
                    if (ClassDonneesGlobales.des.maxRouge(1) <= ClassDonneesGlobales.des.maxBleu(2))
                        pertes(1, 0);
                    else
                        pertes(0, 1);
                }
                else
                {
                    // Against two defender dice, compare the highest and then the second-highest
                    // dice. If red wins both, the defender loses 2, or is conquered when it holds
                    // exactly 2 armies. If each side wins one, both lose 1; if red wins neither,
                    // the attacker loses 2. Example: red 6, 4, 2 against blue 5, 4 gives 6 > 5 but
                    // 4 = 4, so the result is pertes(1, 1).
                    if (ClassDonneesGlobales.des.maxRouge(NbAttaquants) > ClassDonneesGlobales.des.maxBleu(2))//Cond MAX
                    {
                        if (ClassDonneesGlobales.des.secondRouge(NbAttaquants) > ClassDonneesGlobales.des.secondBleu(2))//Cond MIN
                        {
                            if (sousTerritoireDefenseur.nbArmees == 2)
                            {
                                conquete();
                            }
                            else
                            {
                                pertes(0, 2);
                            }
                        }
                        else // Cond MAX&MIN
                            pertes(1, 1);
                    }
                    else
                    {
                        if (ClassDonneesGlobales.des.secondRouge(NbAttaquants) > ClassDonneesGlobales.des.secondBleu(2))//Cond MIN
                        {
                            pertes(1, 1);
                        }
                        else // Cond MAX&MIN
                        {
                            pertes(2, 0);
                        }
                    }
                }
            }
            // Runs after every outcome, so clicks come back and the pair is cleared even when no
            // territory changed hands.
            attaque_terminee();
        }

        /// <summary>
        /// Takes the defender over in three steps: the owner is copied from the attacker, the
        /// defender's Armee is emptied, then NbAttaquants is passed to the attacker's
        /// deplacerSoldats. The victory check follows every conquest, and terminerPartie receives
        /// the attacker's owner.
        /// </summary>
        public static void conquete()
        {
            sousTerritoireDefenseur.Proprietaire = sousTerritoireAttaquant.Proprietaire;
            sousTerritoireDefenseur.Armee.Clear();
            sousTerritoireAttaquant.deplacerSoldats(sousTerritoireDefenseur, NbAttaquants);
            ClassDonneesGlobales.zoneOverlayMessage.PopText("Vous avez conquis le " + ClassDonneesGlobales.plateauCourant.AliasSousTerritoire);
            if (ClassEtatPartie.victoireDefaite())
                ClassEtatPartie.terminerPartie(sousTerritoireAttaquant.Proprietaire);
        }

        /// <summary>
        /// Shows the loss messages, with a single combined line for a 1 and 1 split. It then calls
        /// enleverSoldat once per lost army on each side. For example, pertes(2, 0) shows "Vous
        /// perdez 2 soldats" and removes two attacker armies.
        /// </summary>
        public static void pertes(int perteAtk, int perteDef)
        {
            if (perteAtk == 1 && perteDef == 1)
            {
                ClassDonneesGlobales.zoneOverlayMessage.PopText("Chacun perd un soldat");
            }
            else
            {
                if (perteAtk > 0)
                {
                    String s="";
                    if (perteAtk > 1)
                        s = "s";
                    ClassDonneesGlobales.zoneOverlayMessage.PopText("Vous perdez " + perteAtk+" soldat"+s);
                }


                if (perteDef > 0)
                {
                    String s = "";
                    if (perteDef > 1)
                        s = "s";
                    ClassDonneesGlobales.zoneOverlayMessage.PopText("Le defenseur perds " + perteDef + " soldat"+s);
                }
            }


            for (int i = 0; i < perteAtk; i++)
            {
                sousTerritoireAttaquant.enleverSoldat();
            }

            for (int i = 0; i < perteDef; i++)
            {
                sousTerritoireDefenseur.enleverSoldat();
            }
        }

        /// <summary>
        /// Blocks territory clicks while a roll is pending, so the pair cannot change under the
        /// result thread.
        /// </summary>
        public static void attaque_debutee()
        {
            ClassDonneesGlobales.zoneJeu.desactiveClicTerritoire = true;
        }

        /// <summary>
        /// Re-enables clicks and clears both selections, so the next attack needs a new attacker
        /// and defender. NbDefenseurs then falls back on lastNbDef.
        /// </summary>
        public static void attaque_terminee()
        {
            ClassDonneesGlobales.zoneJeu.desactiveClicTerritoire = false;
            sousTerritoireAttaquant = null;
            sousTerritoireDefenseur = null;     
        }

    }

}
