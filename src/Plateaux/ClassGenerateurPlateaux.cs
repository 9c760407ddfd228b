/*
 * Builds the single hard-coded board: six continents holding 42 sub-territories, each given a name
 * and a display position, and 82 undirected links between them. Each continent fills its
 * ListeSousTerritoire in one AddRange call. The links that follow choose their ends by index into
 * that list, so the array order, not the order of declaration, decides which sub-territories
 * border each other. Links that cross continents are added only after all six lists are filled.
 * Then the continents go into the board, and all collected links are assigned in one step.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using TalroVia.DonneesPlateau;

namespace TalroVia.Plateaux
{
    /// <summary>
    /// Holds no state. Each call builds every territory object anew, so two calls return boards
    /// that share no sub-territory objects.
    /// </summary>
    static class ClassGenerateurPlateaux
    {
        public static ClassPlateau genererPlateau()
        {
            ClassPlateau p = new ClassPlateau();
            p.Nom = "Risk Classique";
            // Every display position set below lies inside this 800 by 520 size: x runs from 60 to
            // 745 and y from 20 to 330.
            p.TailleCarte = new Vector2(800, 520);
            p.FondCarte = "RiskClassique_game_map";
            p.AliasSousTerritoire = "Pays";
            p.AliasTerritoire = "Continent";

            // Collects the links of every continent in one place. ClassVoisinage equality ignores
            // order, so the direction in which each pair's ends are given makes no difference.
            List<ClassVoisinage> voisinages = new List<ClassVoisinage>();

            // ListeSousTerritoire is filled right after construction, so ClassTerritoire must
            // create the list itself.
            ClassTerritoire europe = new ClassTerritoire();
            //Europe Occidentale
            {
                // The nested blocks only widen scope. Each local stays visible down to the
                // innermost block, where all of them are added to the list in one call.
                ClassSousTerritoire eo = new ClassSousTerritoire("Europe Occidentale");
                eo.armeesDisplayPosition = new Vector2(370, 100);
                //Europe de l'Est
                {
                    ClassSousTerritoire eph = new ClassSousTerritoire("Europe de l'Est");
                    eph.armeesDisplayPosition = new Vector2(420, 105);
                    //Scandinavie
                    {
                        ClassSousTerritoire s = new ClassSousTerritoire("Scandinavie");
                        s.armeesDisplayPosition = new Vector2(400, 55);
                        //Europe du Nord
                        {
                            ClassSousTerritoire n = new ClassSousTerritoire("Europe du Nord");
                            n.armeesDisplayPosition = new Vector2(400, 85);
                            //Grande-Bretagne
                            {
                                ClassSousTerritoire gb = new ClassSousTerritoire("Grande Bretagne");
                                gb.armeesDisplayPosition = new Vector2(360, 75);
                                //Islande
                                {
                                    ClassSousTerritoire i = new ClassSousTerritoire("Islande");
                                    i.armeesDisplayPosition = new Vector2(335, 45);
                                    // Index map for the links below: 0 Europe de l'Est, 1 Europe
                                    // du Nord, 2 Europe Occidentale, 3 Grande Bretagne, 4 Islande,
                                    // 5 Scandinavie, 6 Ukraine. Ukraine has no local variable and
                                    // is reached only through index 6. Reordering this array
                                    // changes every link that uses these indices.
                                    europe.ListeSousTerritoire.AddRange(new ClassSousTerritoire[] { 
                                        eph, 
                                        n, 
                                        eo, 
                                        gb, 
                                        i,
                                        s,
                                        //Ukraine
                                        new ClassSousTerritoire("Ukraine"){ armeesDisplayPosition = new Vector2(455, 70) }
                                    });
                                }
                            }
                        }
                    }
                }
            }

            // Each link stores the sub-territory objects themselves, so only the index read at
            // this moment matters. Europe de l'Est (0) borders Europe du Nord (1), Europe
            // Occidentale (2) and Ukraine (6).
            voisinages.Add(new ClassVoisinage(
                europe.ListeSousTerritoire[0],
                europe.ListeSousTerritoire[1]));
            voisinages.Add(new ClassVoisinage(
                europe.ListeSousTerritoire[0],
                europe.ListeSousTerritoire[2]));
            voisinages.Add(new ClassVoisinage(
                europe.ListeSousTerritoire[0],
                europe.ListeSousTerritoire[6]));
            // Europe du Nord (1) borders Europe Occidentale, Grande Bretagne (3), Scandinavie (5)
            // and Ukraine; its link to index 0 is above.
            voisinages.Add(new ClassVoisinage(
                europe.ListeSousTerritoire[1],
                europe.ListeSousTerritoire[2]));
            voisinages.Add(new ClassVoisinage(
                europe.ListeSousTerritoire[1],
                europe.ListeSousTerritoire[3]));
            voisinages.Add(new ClassVoisinage(
                europe.ListeSousTerritoire[1],
                europe.ListeSousTerritoire[5]));
            voisinages.Add(new ClassVoisinage(
                europe.ListeSousTerritoire[1],
                europe.ListeSousTerritoire[6]));
            // Grande Bretagne (3) borders Europe Occidentale, Islande (4) and Scandinavie.
            voisinages.Add(new ClassVoisinage(
                europe.ListeSousTerritoire[3],
                europe.ListeSousTerritoire[2]));
            voisinages.Add(new ClassVoisinage(
                europe.ListeSousTerritoire[3],
                europe.ListeSousTerritoire[4]));
            voisinages.Add(new ClassVoisinage(
                europe.ListeSousTerritoire[3],
                europe.ListeSousTerritoire[5]));
            // Scandinavie (5) borders Islande and Ukraine, which completes Europe's 12 internal
            // links.
            voisinages.Add(new ClassVoisinage(
                europe.ListeSousTerritoire[5],
                europe.ListeSousTerritoire[4]));
            voisinages.Add(new ClassVoisinage(
                europe.ListeSousTerritoire[5],
                europe.ListeSousTerritoire[6]));
            // The name and reinforcement value can be set at any point, because the links refer to
            // the objects and not to these fields.
            europe.Nom = "Europe";
            europe.ValeurRenforts = 5;

            // Asia is declared in one order but added in alphabetical order of the names, and only
            // the added order counts for the indices below.
            ClassTerritoire asie = new ClassTerritoire();
            //Oural
            {
                ClassSousTerritoire oural = new ClassSousTerritoire("Oural");
                oural.armeesDisplayPosition = new Vector2(525, 60);
                //Sibérie
                {
                    ClassSousTerritoire siberie = new ClassSousTerritoire("Sibérie");
                        siberie.armeesDisplayPosition = new Vector2(565, 50);
                    //Yakoutie
                    {
                        ClassSousTerritoire yakoutie = new ClassSousTerritoire("Yakoutie");
                        yakoutie.armeesDisplayPosition = new Vector2(635, 50);
                        //Corée
                        {
                            ClassSousTerritoire coree = new ClassSousTerritoire("Corée");
                            coree.armeesDisplayPosition = new Vector2(710, 45);
                            //Mongolie
                            {
                                ClassSousTerritoire mongolie = new ClassSousTerritoire("Mongolie");
                                mongolie.armeesDisplayPosition = new Vector2(640, 100);
                                //Chine
                                {
                                    ClassSousTerritoire chine = new ClassSousTerritoire("Chine");
                                    chine.armeesDisplayPosition = new Vector2(620, 135);
                                    //Siam
                                    {
                                        ClassSousTerritoire siam = new ClassSousTerritoire("Siam");
                                        siam.armeesDisplayPosition = new Vector2(640, 185);
                                        //Inde
                                        {
                                            ClassSousTerritoire inde = new ClassSousTerritoire("Inde");
                                            inde.armeesDisplayPosition = new Vector2(570, 165);
                                            //Moyen-Orient
                                            {
                                                ClassSousTerritoire me = new ClassSousTerritoire("Moyen-Orient");
                                                me.armeesDisplayPosition = new Vector2(480, 150);
                                                //Tchita
                                                {
                                                    ClassSousTerritoire tchita = new ClassSousTerritoire("Tchita");
                                                    tchita.armeesDisplayPosition = new Vector2(620, 75);
                                                    //Japon
                                                    {
                                                        ClassSousTerritoire japon = new ClassSousTerritoire("Japon");
                                                        japon.armeesDisplayPosition = new Vector2(720, 125);
                                                        //Afghanistan
                                                        {
                                                            ClassSousTerritoire a = new ClassSousTerritoire("Afghanistan");
                                                            a.armeesDisplayPosition = new Vector2(530, 100);

                                                            // Index map: 0 Afghanistan, 1 Chine, 2 Corée, 3
                                                            // Inde, 4 Japon, 5 Mongolie, 6 Moyen-Orient, 7
                                                            // Oural, 8 Siam, 9 Sibérie, 10 Tchita, 11 Yakoutie.
                                                            asie.ListeSousTerritoire.AddRange(new ClassSousTerritoire[] { 
                                                                a, 
                                                                chine, 
                                                                coree, 
                                                                inde, 
                                                                japon,
                                                                mongolie,
                                                                me,
                                                                oural,
                                                                siam,
                                                                siberie,
                                                                tchita,
                                                                yakoutie
                                                            });
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Afghanistan (0) borders Oural (7), Moyen-Orient (6), Inde (3) and Chine (1).
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[0],
                asie.ListeSousTerritoire[7]));
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[0],
                asie.ListeSousTerritoire[6]));
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[0],
                asie.ListeSousTerritoire[3]));
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[0],
                asie.ListeSousTerritoire[1]));
            // Chine (1) borders Inde, Siam (8), Mongolie (5), Oural and Sibérie (9).
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[1],
                asie.ListeSousTerritoire[3]));
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[1],
                asie.ListeSousTerritoire[8]));
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[1],
                asie.ListeSousTerritoire[5]));
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[1],
                asie.ListeSousTerritoire[7]));
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[1],
                asie.ListeSousTerritoire[9]));
            // Inde (3) borders Moyen-Orient and Siam.
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[3],
                asie.ListeSousTerritoire[6]));
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[3],
                asie.ListeSousTerritoire[8]));
            // Tchita (10) borders Sibérie, Yakoutie (11), Corée (2) and Mongolie.
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[10],
                asie.ListeSousTerritoire[9]));
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[10],
                asie.ListeSousTerritoire[11]));
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[10],
                asie.ListeSousTerritoire[2]));
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[10],
                asie.ListeSousTerritoire[5]));
            // Japon (4) borders Corée and Mongolie.
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[4],
                asie.ListeSousTerritoire[2]));
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[4],
                asie.ListeSousTerritoire[5]));
            // Corée borders Yakoutie and Mongolie; its links to Tchita and Japon are above.
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[2],
                asie.ListeSousTerritoire[11]));
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[2],
                asie.ListeSousTerritoire[5]));
            // Mongolie borders Sibérie, and Sibérie borders Oural and Yakoutie, which completes
            // Asia's 22 internal links.
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[5],
                asie.ListeSousTerritoire[9]));
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[9],
                asie.ListeSousTerritoire[7]));
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[9],
                asie.ListeSousTerritoire[11]));
            asie.Nom = "Asie";
            // Of the six values set in this method, 7 is the largest; together they add up to 24.
            asie.ValeurRenforts = 7;


            // Africa is also added in an order that differs from its declarations.
            ClassTerritoire afrique = new ClassTerritoire();
            //Madagascar
            {
                ClassSousTerritoire madagascar = new ClassSousTerritoire("Madagascar");
                madagascar.armeesDisplayPosition = new Vector2(490, 290);
                //Afrique du Sud
                {
                    ClassSousTerritoire sudafr = new ClassSousTerritoire("Afrique du Sud");
                    sudafr.armeesDisplayPosition = new Vector2(430, 300);
                    //Congo
                    {
                        ClassSousTerritoire congo = new ClassSousTerritoire("Congo");
                        congo.armeesDisplayPosition = new Vector2(425, 235);
                        //Afrique orientale
                        {
                            ClassSousTerritoire afroriental = new ClassSousTerritoire("Afrique Orientale");
                            afroriental.armeesDisplayPosition = new Vector2(460, 210);
                            //Afrique du Nord
                            {
                                ClassSousTerritoire afrnord = new ClassSousTerritoire("Afrique du Nord");
                                afrnord.armeesDisplayPosition = new Vector2(370, 180);
                                //Egypte
                                {
                                    ClassSousTerritoire eg = new ClassSousTerritoire("Egypte");
                                    eg.armeesDisplayPosition = new Vector2(420, 155);

                                    // Index map: 0 Congo, 1 Afrique du Nord, 2 Afrique du Sud, 3
                                    // Afrique Orientale, 4 Madagascar, 5 Egypte.
                                    afrique.ListeSousTerritoire.AddRange(new ClassSousTerritoire[] { 
                                        congo, 
                                        afrnord, 
                                        sudafr, 
                                        afroriental, 
                                        madagascar, 
                                        eg
                                    });
                                }
                            }
                        }
                    }
                }
            }

            // Congo (0) borders Afrique du Sud (2), Afrique du Nord (1) and Afrique Orientale (3).
            voisinages.Add(new ClassVoisinage(
                afrique.ListeSousTerritoire[0],
                afrique.ListeSousTerritoire[2]));
            voisinages.Add(new ClassVoisinage(
                afrique.ListeSousTerritoire[0],
                afrique.ListeSousTerritoire[1]));
            voisinages.Add(new ClassVoisinage(
                afrique.ListeSousTerritoire[0],
                afrique.ListeSousTerritoire[3]));
            // Afrique Orientale (3) borders Egypte (5) and Afrique du Sud, and Egypte also borders
            // Afrique du Nord.
            voisinages.Add(new ClassVoisinage(
                afrique.ListeSousTerritoire[3],
                afrique.ListeSousTerritoire[5]));
            voisinages.Add(new ClassVoisinage(
                afrique.ListeSousTerritoire[3],
                afrique.ListeSousTerritoire[2]));
            voisinages.Add(new ClassVoisinage(
                afrique.ListeSousTerritoire[5],
                afrique.ListeSousTerritoire[1]));
            // Madagascar (4) borders Afrique Orientale and Afrique du Sud. The last link joins
            // Afrique du Nord and Afrique Orientale, for 9 internal links in all.
            voisinages.Add(new ClassVoisinage(
                afrique.ListeSousTerritoire[4],
                afrique.ListeSousTerritoire[3]));
            voisinages.Add(new ClassVoisinage(
                afrique.ListeSousTerritoire[4],
                afrique.ListeSousTerritoire[2]));
            voisinages.Add(new ClassVoisinage(
                afrique.ListeSousTerritoire[1],
                afrique.ListeSousTerritoire[3]));
            afrique.Nom = "Afrique";
            afrique.ValeurRenforts = 3;


            ClassTerritoire oceanie = new ClassTerritoire();
            //Indonésie
            {
                ClassSousTerritoire ind = new ClassSousTerritoire("Indonésie");
                ind.armeesDisplayPosition = new Vector2(675, 235);
                //Nouvelle-Guinée
                {
                    ClassSousTerritoire nvgin = new ClassSousTerritoire("Nouvelle-Guinée");
                    nvgin.armeesDisplayPosition = new Vector2(745, 250);
                    //Australie occidentale
                    {
                        ClassSousTerritoire auoci = new ClassSousTerritoire("Australie occidentale");
                        auoci.armeesDisplayPosition = new Vector2(690, 315);
                        //Australie orientale
                        {
                            ClassSousTerritoire auori = new ClassSousTerritoire("Australie orientale");
                            auori.armeesDisplayPosition = new Vector2(730, 300);
                            // Index map, here the same as the declaration order: 0 Indonésie, 1
                            // Nouvelle-Guinée, 2 Australie occidentale, 3 Australie orientale.
                            oceanie.ListeSousTerritoire.AddRange(new ClassSousTerritoire[] { 
                                ind, 
                                nvgin, 
                                auoci,
                                auori
                            });
                        }
                    }
                }
            }

            // Of the six possible pairs, only Indonésie (0) and Australie orientale (3) stay
            // unlinked, so the four sub-territories form 5 links.
            voisinages.Add(new ClassVoisinage(
                oceanie.ListeSousTerritoire[0],
                oceanie.ListeSousTerritoire[1]));
            voisinages.Add(new ClassVoisinage(
                oceanie.ListeSousTerritoire[0],
                oceanie.ListeSousTerritoire[2]));
            voisinages.Add(new ClassVoisinage(
                oceanie.ListeSousTerritoire[1], 
                oceanie.ListeSousTerritoire[2]));
            voisinages.Add(new ClassVoisinage(
                oceanie.ListeSousTerritoire[1],
                oceanie.ListeSousTerritoire[3]));
            voisinages.Add(new ClassVoisinage(
                oceanie.ListeSousTerritoire[2],
                oceanie.ListeSousTerritoire[3]));
            oceanie.Nom = "Océanie";
            oceanie.ValeurRenforts = 2;


            ClassTerritoire ameriqueNord = new ClassTerritoire();
            //Alaska
            {
                ClassSousTerritoire alaska = new ClassSousTerritoire("Alaska");
                alaska.armeesDisplayPosition = new Vector2(60, 45);
                //TerritoireNordOuest
                {
                    ClassSousTerritoire terrnordouest = new ClassSousTerritoire("Territoire du Nord-Ouest");
                    terrnordouest.armeesDisplayPosition = new Vector2(125, 50);
                    //Groenland
                    {
                        ClassSousTerritoire groen = new ClassSousTerritoire("Groenland");
                        groen.armeesDisplayPosition = new Vector2(300, 20);
                        //Alberta
                        {
                            ClassSousTerritoire alberta = new ClassSousTerritoire("Alberta");
                            alberta.armeesDisplayPosition = new Vector2(110, 75);
                            //Ontario
                            {
                                ClassSousTerritoire ontario = new ClassSousTerritoire("Ontario");
                                ontario.armeesDisplayPosition = new Vector2(160, 75);
                                //Québec
                                {
                                    ClassSousTerritoire quebec = new ClassSousTerritoire("Québec");
                                    quebec.armeesDisplayPosition = new Vector2(210, 75);
                                    //EtatOuest
                                    {
                                        ClassSousTerritoire etatouest = new ClassSousTerritoire("Etat de l'Ouest");
                                        etatouest.armeesDisplayPosition = new Vector2(100, 110);
                                        //EtatEst
                                        {
                                            ClassSousTerritoire etatest = new ClassSousTerritoire("Etat de l'Est");
                                            etatest.armeesDisplayPosition = new Vector2(145, 120);
                                            //Amerique centrale
                                            {
                                                ClassSousTerritoire amercent = new ClassSousTerritoire("Amérique centrale");
                                                amercent.armeesDisplayPosition = new Vector2(95, 165);
                                                // Index map, again in declaration order: 0 Alaska, 1
                                                // Territoire du Nord-Ouest, 2 Groenland, 3 Alberta,
                                                // 4 Ontario, 5 Québec, 6 Etat de l'Ouest, 7 Etat de
                                                // l'Est, 8 Amérique centrale.
                                                ameriqueNord.ListeSousTerritoire.AddRange(new ClassSousTerritoire[] { 
                                                    alaska, 
                                                    terrnordouest, 
                                                    groen, 
                                                    alberta, 
                                                    ontario, 
                                                    quebec, 
                                                    etatouest,
                                                    etatest,
                                                    amercent
                                                });
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Alaska (0) borders Territoire du Nord-Ouest (1) and Alberta (3). Territoire du
            // Nord-Ouest also borders Groenland (2), Ontario (4) and Alberta.
            voisinages.Add(new ClassVoisinage(
                ameriqueNord.ListeSousTerritoire[0],
                ameriqueNord.ListeSousTerritoire[1]));
            voisinages.Add(new ClassVoisinage(
                ameriqueNord.ListeSousTerritoire[0],
                ameriqueNord.ListeSousTerritoire[3]));
            voisinages.Add(new ClassVoisinage(
                ameriqueNord.ListeSousTerritoire[1],
                ameriqueNord.ListeSousTerritoire[2]));
            voisinages.Add(new ClassVoisinage(
                ameriqueNord.ListeSousTerritoire[1],
                ameriqueNord.ListeSousTerritoire[4]));
            voisinages.Add(new ClassVoisinage(
                ameriqueNord.ListeSousTerritoire[1],
                ameriqueNord.ListeSousTerritoire[3]));
            // Groenland borders Québec (5) and Ontario, and Alberta borders Etat de l'Ouest (6)
            // and Ontario.
            voisinages.Add(new ClassVoisinage(
                ameriqueNord.ListeSousTerritoire[2],
                ameriqueNord.ListeSousTerritoire[5]));
            voisinages.Add(new ClassVoisinage(
                ameriqueNord.ListeSousTerritoire[2],
                ameriqueNord.ListeSousTerritoire[4]));
            voisinages.Add(new ClassVoisinage(
                ameriqueNord.ListeSousTerritoire[3],
                ameriqueNord.ListeSousTerritoire[6]));
            voisinages.Add(new ClassVoisinage(
                ameriqueNord.ListeSousTerritoire[3],
                ameriqueNord.ListeSousTerritoire[4]));
            // With these, Ontario (4) has six links, the most in this continent: Territoire du
            // Nord-Ouest, Groenland, Alberta, Etat de l'Ouest, Etat de l'Est (7) and Québec.
            voisinages.Add(new ClassVoisinage(
                ameriqueNord.ListeSousTerritoire[4],
                ameriqueNord.ListeSousTerritoire[6]));
            voisinages.Add(new ClassVoisinage(
                ameriqueNord.ListeSousTerritoire[4],
                ameriqueNord.ListeSousTerritoire[7]));
            voisinages.Add(new ClassVoisinage(
                ameriqueNord.ListeSousTerritoire[4],
                ameriqueNord.ListeSousTerritoire[5]));
            // Québec borders Etat de l'Est. The two Etats and Amérique centrale (8) then form a
            // triangle, for 16 internal links in North America.
            voisinages.Add(new ClassVoisinage(
                ameriqueNord.ListeSousTerritoire[5],
                ameriqueNord.ListeSousTerritoire[7]));
            voisinages.Add(new ClassVoisinage(
                ameriqueNord.ListeSousTerritoire[6],
                ameriqueNord.ListeSousTerritoire[8]));
            voisinages.Add(new ClassVoisinage(
                ameriqueNord.ListeSousTerritoire[6],
                ameriqueNord.ListeSousTerritoire[7]));
            voisinages.Add(new ClassVoisinage(
                ameriqueNord.ListeSousTerritoire[7],
                ameriqueNord.ListeSousTerritoire[8]));
            ameriqueNord.Nom = "Amérique du Nord";
            ameriqueNord.ValeurRenforts = 5;

            ClassTerritoire ameriqueSud = new ClassTerritoire();
            //Vénézuela
            {
                ClassSousTerritoire venez = new ClassSousTerritoire("Vénézuela");
                venez.armeesDisplayPosition = new Vector2(180, 215);
                //Brésil
                {
                    ClassSousTerritoire bresil = new ClassSousTerritoire("Brésil");
                    bresil.armeesDisplayPosition = new Vector2(220, 260);
                    //Pérou
                    {
                        ClassSousTerritoire perou = new ClassSousTerritoire("Pérou");
                        perou.armeesDisplayPosition = new Vector2(185, 280);
                        //Argentine
                        {
                            ClassSousTerritoire argent = new ClassSousTerritoire("Argentine");
                            argent.armeesDisplayPosition = new Vector2(195, 330);
                            // Index map: 0 Vénézuela, 1 Brésil, 2 Pérou, 3 Argentine.
                            ameriqueSud.ListeSousTerritoire.AddRange(new ClassSousTerritoire[] { 
                                venez, 
                                bresil, 
                                perou, 
                                argent
                            });
                        }
                    }
                }
            }

            // Brésil (1) borders the other three, and Pérou (2) also borders Vénézuela and
            // Argentine, so only Vénézuela and Argentine are not linked.
            voisinages.Add(new ClassVoisinage(
                ameriqueSud.ListeSousTerritoire[1],
                ameriqueSud.ListeSousTerritoire[0]));
            voisinages.Add(new ClassVoisinage(
                ameriqueSud.ListeSousTerritoire[1],
                ameriqueSud.ListeSousTerritoire[2]));
            voisinages.Add(new ClassVoisinage(
                ameriqueSud.ListeSousTerritoire[1],
                ameriqueSud.ListeSousTerritoire[3]));
            voisinages.Add(new ClassVoisinage(
                ameriqueSud.ListeSousTerritoire[0],
                ameriqueSud.ListeSousTerritoire[2]));
            voisinages.Add(new ClassVoisinage(
                ameriqueSud.ListeSousTerritoire[2],
                ameriqueSud.ListeSousTerritoire[3]));
            ameriqueSud.Nom = "Amérique du Sud";
            ameriqueSud.ValeurRenforts = 2;

            // Cross-continent links come last because their ends are read from two different
            // lists, and all six must already be filled. These 13 bring the total to 82. This
            // first one joins Islande (europe 4) and Groenland (ameriqueNord 2).
            voisinages.Add(new ClassVoisinage(
                europe.ListeSousTerritoire[4],
                ameriqueNord.ListeSousTerritoire[2]));
            // Ukraine (europe 6) borders Oural, Afghanistan and Moyen-Orient (asie 7, 0 and 6).
            voisinages.Add(new ClassVoisinage(
                europe.ListeSousTerritoire[6],
                asie.ListeSousTerritoire[7]));
            voisinages.Add(new ClassVoisinage(
                europe.ListeSousTerritoire[6],
                asie.ListeSousTerritoire[0]));
            voisinages.Add(new ClassVoisinage(
                europe.ListeSousTerritoire[6],
                asie.ListeSousTerritoire[6]));
            // Europe de l'Est (europe 0) borders Egypte (afrique 5) and Moyen-Orient (asie 6).
            voisinages.Add(new ClassVoisinage(
                europe.ListeSousTerritoire[0],
                afrique.ListeSousTerritoire[5]));
            voisinages.Add(new ClassVoisinage(
                europe.ListeSousTerritoire[0],
                asie.ListeSousTerritoire[6]));
            // Europe Occidentale (europe 2) borders Afrique du Nord (afrique 1).
            voisinages.Add(new ClassVoisinage(
                europe.ListeSousTerritoire[2],
                afrique.ListeSousTerritoire[1]));
            // Corée (asie 2) borders Alaska (ameriqueNord 0). Next, Siam (asie 8) borders
            // Indonésie (oceanie 0), which is Oceania's only outside link.
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[2],
                ameriqueNord.ListeSousTerritoire[0]));
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[8],
                oceanie.ListeSousTerritoire[0]));
            // Moyen-Orient (asie 6) borders Egypte and Afrique Orientale (afrique 5 and 3).
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[6],
                afrique.ListeSousTerritoire[5]));
            voisinages.Add(new ClassVoisinage(
                asie.ListeSousTerritoire[6],
                afrique.ListeSousTerritoire[3]));
            // Afrique du Nord (afrique 1) borders Brésil (ameriqueSud 1), and Amérique centrale
            // (ameriqueNord 8) borders Vénézuela (ameriqueSud 0). These are South America's two
            // outside links.
            voisinages.Add(new ClassVoisinage(
                afrique.ListeSousTerritoire[1],
                ameriqueSud.ListeSousTerritoire[1]));
            voisinages.Add(new ClassVoisinage(
                ameriqueNord.ListeSousTerritoire[8],
                ameriqueSud.ListeSousTerritoire[0]));

            // The continents go in here in a different order than they were built: Europe,
            // Amérique du Sud, Amérique du Nord, Afrique, Asie, Océanie. Position 0 is Europe and
            // position 5 is Océanie.
            p.ListeTerritoires.Add(europe);
            p.ListeTerritoires.Add(ameriqueSud);
            p.ListeTerritoires.Add(ameriqueNord);
            p.ListeTerritoires.Add(afrique);
            p.ListeTerritoires.Add(asie);
            p.ListeTerritoires.Add(oceanie);

            // The setter builds each country's neighbour list from these links.
            p.Voisinages = voisinages.ToArray();
            
            return (p);
        }
    }
}
