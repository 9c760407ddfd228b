/*
 * Plays the current phase of a computer player's turn in one call, choosing its branch from
 * ClassEtatPartie.phase. Each handled phase starts from the territory group returned by
 * ClassIntelligenceArtificielle.meilleur_regroupement. It acts on that group, sleeps for a fixed
 * time, then calls ClassEtatPartie.terminerPhase, so one call ends exactly one phase.
 * Reinforcement and initial placement spend ClassEtatPartie.renforts according to each territory's
 * coefIA. The attack branch drives ClassPhaseAttaque as a player would and waits for its result
 * thread, and the manoeuvre branch moves armies between friendly neighbours.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TalroVia.DonneesPlateau;

namespace TalroVia.MoteurJeu
{
    public static class ClassMoteurIA
    {
        public static Thread threadmoteurIA;

        /// <summary>
        /// Blocks the calling thread with Thread.Sleep and, in the attack phase, with Join, so each
        /// call holds that thread for several seconds.
        /// </summary>
        public static void JoueurMachine()
        {

            List<ClassSousTerritoire> stListRegroupement;

            switch (ClassEtatPartie.phase)
            {
                case ClassEtatPartie.PHASES.RENFORTS:

                    // eval_regroupement_pays is called on the group before the loop below reads
                    // coefIA, which serves as each territory's share of the remaining
                    // reinforcements.
                    stListRegroupement = ClassIntelligenceArtificielle.meilleur_regroupement();
                    ClassIntelligenceArtificielle.eval_regroupement_pays(stListRegroupement);

                    // If no territory in the group borders an enemy, every territory of the group
                    // takes troops, so that renforts drops and this loop ends.
                    bool groupeInterieur = !stListRegroupement.Exists(st => st.Voisins.Exists(v => v.Proprietaire != ClassEtatPartie.joueurCourant()));
                    // The while has no braces, so the whole foreach is its body and the group is
                    // walked again and again until renforts reaches 0.
                    while (ClassEtatPartie.renforts != 0)

                        foreach (ClassSousTerritoire stl in stListRegroupement)
                        {

                            // A territory is eligible when it borders an enemy. If the whole group
                            // is interior (groupeInterieur), every territory in it is eligible
                            // instead.
                            bool paysNonami = groupeInterieur;

                            foreach (ClassSousTerritoire stv in stl.Voisins)
                            {
                                if (stv.Proprietaire != ClassEtatPartie.joueurCourant())
                                {
                                    paysNonami = true;
                                }
                            }
                            if (paysNonami)
                            {
                                // Each eligible territory takes coefIA times the remaining
                                // reinforcements, truncated, or 1 when that product is below 1.
                                // With renforts 10 and coefIA 0.25, it gets (int)2.5 = 2 and
                                // renforts becomes 8. With renforts 3 and the same coefIA, the
                                // product is 0.75 < 1, so it gets 1 and renforts becomes 2. Shares
                                // are taken from what remains, so territories later in the list
                                // draw from a smaller amount.
                                if (ClassEtatPartie.renforts * stl.coefIA < 1)
                                {
                                    stl.ajouterSoldat(1);
                                    ClassEtatPartie.renforts--;
                                }
                                else
                                {
                                    stl.ajouterSoldat((int)(ClassEtatPartie.renforts * stl.coefIA));
                                    ClassEtatPartie.renforts -= (int)(ClassEtatPartie.renforts * stl.coefIA);
                                }
                            }
                            // Leaves the foreach as soon as everything is placed; the outer while
                            // then sees 0 and stops.
                            if (ClassEtatPartie.renforts == 0)
                                break;
                        }
                    ClassEtatPartie.renforts = 0;
                    Thread.Sleep(3000);
                    ClassEtatPartie.terminerPhase();
                    break;

                case ClassEtatPartie.PHASES.ATTAQUE:
                    stListRegroupement = ClassIntelligenceArtificielle.meilleur_regroupement();
                    ClassSousTerritoire attaquant, defenseur;
                    // Caps the attack loop at 30 rounds, whatever the dice do.
                    int seuilTour = 30;// Consommateur de temps..seuil pour casser la boucle

                    // Repeats while the last attacker still has at least as many armies as the
                    // last defender, using counts read after the battle, for at most 30 rounds.
                    do
                    {
                        seuilTour -= 1; //JUST IN CASE
                        // These are fresh placeholders each round, replaced only when the scan
                        // below finds an attacker with more armies than an enemy neighbour.
                        attaquant = new ClassSousTerritoire();
                        defenseur = new ClassSousTerritoire();

                        foreach (ClassSousTerritoire stl in stListRegroupement)
                        {
                            // Only territories with more than one army are considered, matching
                            // the Armee.Count > 1 test in ClassPhaseAttaque.attaque.
                            if (stl.nbArmees > 1)
                            {
                                for (int i = 0; i < stl.Voisins.Count; i++)/*for each voisin*/
                                {
                                    if (stl.Voisins[i].Proprietaire != ClassEtatPartie.joueurCourant())
                                    {
                                        // Both branches end in the same test, so any enemy
                                        // neighbour with fewer armies than stl qualifies, whatever
                                        // its continent. Among qualifying pairs, the territory
                                        // with the most armies wins. A later territory replaces it
                                        // only with strictly more armies, so for one attacker the
                                        // first qualifying neighbour in Voisins order is kept.
                                        if (ClassDonneesGlobales.plateauCourant.getContinent(stl) == ClassDonneesGlobales.plateauCourant.getContinent(stl.Voisins[i]) && stl.Voisins[i].nbArmees < stl.nbArmees)
                                        {
                                            if (stl.nbArmees > attaquant.nbArmees)
                                            {
                                                attaquant = stl;
                                                defenseur = stl.Voisins[i];
                                            }
                                        }
                                        else
                                        {

                                            if (stl.Voisins[i].nbArmees < stl.nbArmees)
                                            {
                                                if (stl.nbArmees > attaquant.nbArmees)
                                                {
                                                    attaquant = stl;
                                                    defenseur = stl.Voisins[i];
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }

                        // The attack runs only when the chosen defender is a neighbour of the
                        // chosen attacker.
                        if (attaquant.Voisins.Contains(defenseur))
                        {
                            ClassPhaseAttaque.setAttaquant(attaquant);
                            ClassPhaseAttaque.setDefenseur(defenseur);
                            // Rolls up to three dice and always leaves one army at home: 5 armies
                            // give 3 dice, 3 armies give 2, and 2 armies give 1.
                            ClassPhaseAttaque.NbAttaquants = Math.Min(3, attaquant.nbArmees - 1);
                            // attaque starts the dice and the gestion_resultat thread. The Join
                            // below waits for that thread to apply losses or the conquest before
                            // the board is scanned again.
                            ClassPhaseAttaque.attaque();
                            Thread.Sleep(5000);
                            ClassPhaseAttaque.gestion_resultat.Join();
                            Thread.Sleep(1000);
                            ClassDonneesGlobales.zoneLancementDes.retourselectionattaquant();
                        }
                    }
                    while ((attaquant.nbArmees >= defenseur.nbArmees) && seuilTour > 0);

                    ClassEtatPartie.terminerPhase();
                    break;

                case ClassEtatPartie.PHASES.MANOEUVRES:

                    stListRegroupement = ClassIntelligenceArtificielle.meilleur_regroupement();
                    bool peutPasFaire = false;

                    // One pass over the group, so the phase always ends.
                    foreach (ClassSousTerritoire stl in stListRegroupement)
                    {
                        // peutPasFaire starts true for each territory. It turns false only if the
                        // territory has more than 2 armies and at least one friendly neighbour.
                        peutPasFaire = true;
                        
                        for (int i= 0; i < stl.Voisins.Count; i++)
                        {
                            if (stl.Voisins[i].Proprietaire==ClassEtatPartie.joueurCourant() && stl.nbArmees>2)
                            {
                                peutPasFaire = false;
                            }
                        }
                        
                        // Example: with 7 armies and friendly neighbours X then Y, X is sent 5,
                        // which leaves 2, and Y is then sent 0. Armies moved into a territory that
                        // comes later in the group list can be moved on again in the same pass.
                        if (!peutPasFaire)
                        {
                            foreach (ClassSousTerritoire stv in stl.Voisins)/*for each voisin*/ //Attention aux a-coups : on déplace plus de troop d'un coup
                            {
                                // Moves all but 2 armies to each friendly neighbour in turn,
                                // so the first friendly neighbour takes most of them.
                                if (stv.Proprietaire == ClassEtatPartie.joueurCourant())
                                    stl.deplacerSoldats(stv, stl.nbArmees-2);
                                
                            }

                        }

                    }
                    Thread.Sleep(6000);
                    ClassEtatPartie.terminerPhase();
                    break;
                // Same placement as the RENFORTS branch: ClassEtatPartie.renforts is spent in
                // coefIA shares, with at least 1 per eligible territory.
                case ClassEtatPartie.PHASES.PLACEMENT_INITIAL:
                    stListRegroupement = ClassIntelligenceArtificielle.meilleur_regroupement();
                    ClassIntelligenceArtificielle.eval_regroupement_pays(stListRegroupement);
                    // groupeInterieur is declared in the RENFORTS section, but a switch block is
                    // one scope in C#, so it can be reassigned here. Moving that declaration into
                    // a nested block would break this line.
                    groupeInterieur = !stListRegroupement.Exists(st => st.Voisins.Exists(v => v.Proprietaire != ClassEtatPartie.joueurCourant()));

                    // As above, the unbraced while repeats the foreach until renforts is 0.
                    while (ClassEtatPartie.renforts != 0)

                        foreach (ClassSousTerritoire stl in stListRegroupement)
                        {

                            bool paysNonami = groupeInterieur;

                            foreach (ClassSousTerritoire stv in stl.Voisins)
                            {
                                if (stv.Proprietaire != ClassEtatPartie.joueurCourant())
                                {
                                    paysNonami = true;
                                }
                            }
                            if (paysNonami)
                            {
                                if (ClassEtatPartie.renforts * stl.coefIA < 1)
                                {
                                    stl.ajouterSoldat(1);
                                    ClassEtatPartie.renforts--;
                                }
                                else
                                {
                                    stl.ajouterSoldat((int)(ClassEtatPartie.renforts * stl.coefIA));
                                    ClassEtatPartie.renforts -= (int)(ClassEtatPartie.renforts * stl.coefIA);
                                }
                            }
                            if (ClassEtatPartie.renforts == 0)
                                break;
                        }
                    ClassEtatPartie.renforts = 0;
                    Thread.Sleep(3000);
                    ClassEtatPartie.terminerPhase();
                    break;

                // Any phase without a branch throws, so JoueurMachine must only be called during
                // the four phases handled above.
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
