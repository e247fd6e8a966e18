/*
 * Keeps a fixed seven-row table that links each VI value to a short and a detailed type code, and
 * offers static lookups over it in both directions, all built on the linear search PostAdvisor.
 * Around that table it validates a selection against the chosen VI (circuit count, divisibility of
 * ivk4_min, a 1.5 fill limit) and judges whether a VI suits a controller VI. CheckAdvisor splits a
 * total count into up to four groups, balances halves and shortfalls between neighbours through
 * DefineAdvisor, and turns cumulative sizes into six limit values. InterruptAdvisor and
 * MoveAdvisor parse the size text it needs. The static constructor fills the table once, and
 * ExcludeAdvisor caches its VI column on first use.
 */
using System;
using SelneRo.Select.General;
using SelneRo.Select.Values;
using System.Collections;
using SelneRo;
using SelneRo.Roles;
using CoilSelectorAssembly.Consumers;
using SelneRo.Serialization;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Mocks;
using System.Collections.Generic;
using SelneRo.Maps;
using PelmeBex.Select.General;

namespace SelneRo.States
{
    /// <summary>
    /// Apart from the empty public constructor every member is static, so all callers share the two
    /// static fields below.
    /// </summary>
    internal class PredicateRepository
    {

        /// <summary>
        /// One table row: lookups by VI compare against the VI, and text lookups in PostAdvisor
        /// compare against the short code or the VI's description, which is not stored here.
        /// </summary>
        private struct FilterValueFilter
        {
            /// <summary>
            /// VI egyediazonosito
            /// </summary>
            public VI m_PrinterRepository; // VI egyediazonosito
            /// <summary>
            /// rovid tipuskod
            /// </summary>
            public string m_MapperRepository; // rovid tipuskod
            /// <summary>
            /// reszletes tipuskod
            /// </summary>
            public string writerRepository; // reszletes tipuskod

            /// <summary>
            /// konstruktor, letrehozza az objektumot es feltolti
            /// </summary>
            /// <param name="key">VI egyedi azonosito</param>
            /// <param name="cust">rovid tipuskod</param>
            /// <param name="util">reszletes tipuskod</param>
            public FilterValueFilter(VI key, string cust, string util)
            {
                // LoginTests runs once per row before the fields are set, so building the table
                // triggers it seven times besides the static constructor's own call.
                MockSerializerStatus.LoginTests();
                m_PrinterRepository = key;
                m_MapperRepository = cust;
                writerRepository = util;
            }
        }

        /// <summary>
        /// dispatcher repository tarhely
        /// Itt van meghatarozva az osszes lehetseges tipus:
        /// mi a VI egyedi azonositoja,
        /// milyen rovid tipuskod
        /// es milyen reszletes tipuskod tartozik hozza
        /// </summary>
        private static FilterValueFilter[] dispatcherRepository; // dispatcher repository tarhely

        /// <summary>
        /// ebbe van belerakva a dispatcher repository VI azonositoi
        /// </summary>
        private static VI[] m_ManagerRepository;

        static PredicateRepository()
        {
            MockSerializerStatus.LoginTests();
            // Row order matters because searches return the first match: with VI.Any and empty
            // text the VI.None row at index 0 wins, and GetAdvisor lists codes in this order; each
            // VI appears in one row only, so lookups by VI have a single answer.
            dispatcherRepository =
                new FilterValueFilter[] {
                    //itt van meghatarozva, hogy milyen rovid tipuskod tartozik hozza
                    new FilterValueFilter(VI.None, ImporterMessageConfig.InvokeGlobal(40114),
                        ImporterMessageConfig.InvokeGlobal(126040)),

                    new FilterValueFilter(VI.Face, ImporterMessageConfig.InvokeGlobal(126206),
                        ImporterMessageConfig.InvokeGlobal(126238)),

                    new FilterValueFilter(VI.Intertwined, ImporterMessageConfig.InvokeGlobal(126452),
                        ImporterMessageConfig.InvokeGlobal(126498)),

                    new FilterValueFilter(VI.ThreeCircuitFace, ImporterMessageConfig.InvokeGlobal(126762),
                        ImporterMessageConfig.InvokeGlobal(126794)),

                    new FilterValueFilter(VI.ThreeCircuitIntertwined,
                        ImporterMessageConfig.InvokeGlobal(127030),
                        ImporterMessageConfig.InvokeGlobal(127076)),

                    new FilterValueFilter(VI.IntertwinedAndFace,
                        ImporterMessageConfig.InvokeGlobal(127404),
                        ImporterMessageConfig.InvokeGlobal(127484)),

                    new FilterValueFilter(VI.FourCircuitIntertwined, ImporterMessageConfig.InvokeGlobal(74052),
                        ImporterMessageConfig.InvokeGlobal(127818)),
                };
            // Left null so that ExcludeAdvisor builds the VI column on its first call and reuses
            // it afterwards.
            m_ManagerRepository = null;
        }

        public PredicateRepository()
        {
            MockSerializerStatus.LoginTests();
        }

        /// <summary>
        /// keresoeljaras repository keresojenek
        /// </summary>
        /// <param name="end_instance">honnan kezdje</param>
        /// <param name="b">vi azonosito, ami szerint keres</param>
        /// <param name="state">rovid tipuskod, ami szerint keres</param>
        /// <returns>Talalt poziciota a keresesnek</returns>
        public static int PostAdvisor(                  // keresoeljaras repository keresojenek
            int end_instance,                   // honnan kezdje
            VI b,                // vi azonosito, ami szerint keres
            String state)          // rovid tipuskod, ami szerint keres
        {
            // Scans from end_instance to the table end and returns the first matching index, or
            // -1; a start at or past the length returns -1 at once. Callers chain calls with a + 1
            // to enumerate, e.g. PostAdvisor(0, VI.Any, "") gives 0, the next call 1, and so on up
            // to 6, then -1.
            for (int a = end_instance; a < dispatcherRepository.Length; a++)
            {
                //nem szamit rovid vagy teljesen pontos tipuskod
                if (b == dispatcherRepository[a].m_PrinterRepository // vi egyedi azonositoja, vagy
                    || b == VI.Any) //barmi azonosito, ezert csak a tipuskdbol szurunk
                {
                    // The text matches when it equals the short code ignoring case, equals the
                    // VI's description exactly (case-sensitive), or is empty; an empty text
                    // therefore reduces the search to a pure VI filter.
                    if (state.Equals(dispatcherRepository[a].m_MapperRepository, StringComparison.OrdinalIgnoreCase) ||
                        state.Equals(ValueId.GetDescription(dispatcherRepository[a].m_PrinterRepository))
                        || String.IsNullOrEmpty(state)) // ahol be van allitva a rovid azonosito, vagy nem allitottak be
                    {
                        return a; // visszaadja a poziciot ahol talalt egyezo tipuskodot
                    }
                }
            }
            return -1; // itt nincs ilyen typecode beallitva sehol semelyik dispatcher repository-ban
        }

        /// <summary>
        /// visszaadja a megadott erteket valtozatlanul
        /// </summary>
        /// <param name="last"></param>
        /// <param name="col"></param>
        /// <returns></returns>
        public static double ConnectAdvisor(VI last, double col)
        {
            // The VI argument plays no part in the result, so in SetupAdvisor FindPage receives
            // info11, 1.5 or selection9.AsDouble exactly as given.
            return col;
        }

        /// <summary>
        /// Ellenorzi, hogy a korszam, a csoszam es a toltes megfelel-e a valasztott tipusnak.
        /// Hiba eseten hamissal ter vissza, az uzenetet a token13-ban adja vissza.
        /// </summary>
        public static bool SetupAdvisor(VI spec, VI result, bool appenddir, int attr2_X, bool requiresparam3,
            int ivk4_min, int num_setup5, int cust6_count,
            RulesTaskMock col7, RulesTaskMock x8, ParserAttrRole selection9, bool noasset10, double info11,
            SelneRo.Select.General.Measure.System map12, out string token13)
        {
            // A false flag means the paired value is not supplied and a default replaces it: 8 for
            // attr2_X, 12 for ivk4_min, 0.5 for info11. With these defaults the circuit check
            // passes for every VI (the highest requirement is 4), 12 divides by both 3 and 4, and
            // 0.5 stays under the 1.5 limit.
            if (!appenddir)
            {
                attr2_X = 8;
            }

            if (!requiresparam3)
            {
                ivk4_min = 12;
            }

            if (!noasset10)
            {
                info11 = 0.5;
            }

            // The checks form one else-if chain, so only the first failure writes token13; when
            // all pass token13 stays empty and true is returned.
            bool isok = true;

            token13 = "";
            // Example: ThreeCircuitFace needs 3, so attr2_X = 2 fails with a message built from
            // the required count and the lower-cased short code from SelectAdvisor. VI values
            // other than the three- and four-circuit ones handled below, IntertwinedAndFace
            // included, get only this check.
            if (attr2_X < RateAdvisor(spec)) // a korfajtahoz ahany kor kell, ezzel levizsgaljuk, hogy az operator korszamabol belefer-e
            {
                isok = false;
                token13 = ImporterMessageConfig.InvokeGlobal(123914) + RateAdvisor(spec) +
                          ImporterMessageConfig.InvokeGlobal(123992) +
                          SelectAdvisor(spec).ToLower() + ImporterMessageConfig.InvokeGlobal(124032);
            }
            else if (spec == VI.ThreeCircuitFace || spec == VI.ThreeCircuitIntertwined)
            {
                int num = ivk4_min;
                // The count must split evenly over three circuits: 12 passes, 10 fails because 10
                // % 3 = 1.
                if (num % 3 != 0)
                {
                    isok = false;
                    token13 = ImporterMessageConfig.InvokeGlobal(124162);
                }
                else if (
                    InterpreterIssuerConsumer.StopMapping(col7.AsId, num, x8.AsDouble, cust6_count) > 1.0001)
                {
                    // A StopMapping result above 1 fails; the 1.0001 bound lets a result of
                    // exactly 1 through despite floating-point rounding. The message includes
                    // col7, x8 and num_setup5.
                    isok = false;
                    token13 = ImporterMessageConfig.InvokeGlobal(124294) + col7.AsString +
                              ImporterMessageConfig.InvokeGlobal(124342) +
                              x8.AsString + ImporterMessageConfig.InvokeGlobal(124400) +
                              num_setup5 + ImporterMessageConfig.InvokeGlobal(1820);
                }
                else if (selection9.AsDouble <= 0 &&
                         info11 > 1.5001) // ha = 0, nem csekkol, nem lehet meghaladni
                {
                    // When selection9 holds no positive value, info11 is the figure tested against
                    // the 1.5 limit (with the same small margin); both it and 1.5 are formatted
                    // through FindPage with EnglishIp and map12 for the message.
                    isok = false;
                    token13 = ImporterMessageConfig.InvokeGlobal(124476) +
                              selection9.FindPage(ConnectAdvisor(result, info11), SelneRo.Select.General.Measure.System.EnglishIp, map12, false,
                                  true) + ImporterMessageConfig.InvokeGlobal(124606) +
                              selection9.FindPage(ConnectAdvisor(result, 1.5), SelneRo.Select.General.Measure.System.EnglishIp, map12, false,
                                  true);
                }
                else if (selection9.AsDouble > 1.5001)
                {
                    // A positive selection9 value is tested against the same limit instead, so
                    // info11 plays no part once selection9 is set.
                    isok = false;
                    // nem lehet 1.5 felett feltolteni a koreget
                    token13 = ImporterMessageConfig.InvokeGlobal(124710) +
                              selection9.FindPage(ConnectAdvisor(result, selection9.AsDouble),
                                  SelneRo.Select.General.Measure.System.EnglishIp, map12, false, true) + ImporterMessageConfig.InvokeGlobal(124606) +  
                              selection9.FindPage(ConnectAdvisor(result, 1.5), SelneRo.Select.General.Measure.System.EnglishIp, map12, false,
                                  true) + ImporterMessageConfig.InvokeGlobal(124784);
                }
            }
            else if (spec == VI.FourCircuitIntertwined) // oval 4 koros belepes
            {
                // Same sequence of checks as the three-circuit branch, with a divisibility-by-four
                // test and its own message texts.
                int num = ivk4_min;
                // num & 3 keeps the two lowest bits, which are zero exactly for multiples of 4,
                // negatives included: 12 & 3 = 0 passes, 10 & 3 = 2 fails.
                if ((num & 3) != 0) // 4-gyel oszthato-e
                {
                    isok = false;
                    token13 = ImporterMessageConfig.InvokeGlobal(124842);
                }
                else if (InterpreterIssuerConsumer.StopMapping(col7.AsId, num, x8.AsDouble,
                            cust6_count) > 1.0001)
                {
                    isok = false;
                    token13 = ImporterMessageConfig.InvokeGlobal(124998) + col7.AsString +
                              ImporterMessageConfig.InvokeGlobal(124342) + x8.AsString +
                              ImporterMessageConfig.InvokeGlobal(124400) + num_setup5 +
                              ImporterMessageConfig.InvokeGlobal(1820);
                }
                else if (selection9.AsDouble <= 0 && info11 > 1.5001)
                {
                    isok = false;
                    token13 = ImporterMessageConfig.InvokeGlobal(125058) +
                              selection9.FindPage(ConnectAdvisor(result, info11), SelneRo.Select.General.Measure.System.EnglishIp, map12, false,
                                  true) + ImporterMessageConfig.InvokeGlobal(124606) +  
                              selection9.FindPage(ConnectAdvisor(result, 1.5), SelneRo.Select.General.Measure.System.EnglishIp, map12, false,
                                  true);
                }
                else if (selection9.AsDouble > 1.5001)
                {
                    isok = false;
                    // nem lehet 1.5 felett feltolteni a koreget
                    token13 = ImporterMessageConfig.InvokeGlobal(124710) +
                              selection9.FindPage(ConnectAdvisor(result, selection9.AsDouble), SelneRo.Select.General.Measure.System.EnglishIp, map12, 
                                  false, true) + 
                              ImporterMessageConfig.InvokeGlobal(124606) + 
                              selection9.FindPage(ConnectAdvisor(result, 1.5), SelneRo.Select.General.Measure.System.EnglishIp, map12, false,
                                  true) + 
                              ImporterMessageConfig.InvokeGlobal(125200);
                }
            }

            return isok;
        }

        /// <summary>
        /// feltolto selectek valaszto eljarasa, 
        /// hogy milyen VI-khez milyen rovid tipuskodok tartoznak.
        /// </summary>
        /// <param name="key">vi azonositok, amikhez tartozik</param>
        /// <param name="visitor">ide fogja tenni a talalt rovid tipuskodokat</param>
        public static void GetAdvisor(VI[] key, ArrayList visitor) // feltolto selectek valaszto eljarasa
        {
            // VI.Any with empty text matches every row, so this walks the whole table in order;
            // codes are appended in table order whatever the order of key, each row at most once,
            // and visitor is only appended to, never cleared.
            for (int a = PostAdvisor(0, VI.Any, ""); a >= 0; a = PostAdvisor(a + 1, VI.Any, ""))
            {
                if (ValueId.InArray(dispatcherRepository[a].m_PrinterRepository, key))
                {
                    // ide kerul bele, amit a vi-hez a dispatcher repositoryban talalt
                    visitor.Add(dispatcherRepository[a].m_MapperRepository);
                }
            }
        }
        /// <summary>
        /// megadja, hogy milyen VI egyedi azonositok vannak a listaban
        /// </summary>
        /// <returns>VI egyedi azonositok tombje</returns>
        public static VI[] ExcludeAdvisor() // listazoselectek visszatero eljarasa
        {
            // The VI column is built only on the first call; later calls return the same array
            // instance, so a caller that changes an element changes what every later caller sees.
            if (m_ManagerRepository == null)
            {
                // MoveException receives the field by ref together with the table length before
                // the loop below fills one slot per row.
                SerializerWrapperMap.MoveException(ref m_ManagerRepository, dispatcherRepository.Length);
                // Enumerating with VI.Any and empty text visits every index from 0 to 6, so slot a
                // holds row a's VI.
                for (int a = PostAdvisor(0, VI.Any, ""); a >= 0; a = PostAdvisor(a + 1, VI.Any, ""))
                {
                    m_ManagerRepository[a] = dispatcherRepository[a].m_PrinterRepository;
                }
            }

            return m_ManagerRepository;
        }


        /// <summary>
        /// A megadott tipuskodhoz vagy leirashoz tartozo rovid tipuskodot adja vissza.
        /// </summary>
        /// <param name="value">keresett tipuskod</param>
        /// <returns>rovid tipuskod</returns>
        public static string CalculateAdvisor(string value) // tipuskod kereso
        {
            // Accepts either a short code in any case or a VI description; an empty value matches
            // row 0 and yields VI.None's short code.
            int a = PostAdvisor(0, VI.Any, value); //tipuskod amire nezunk
            if (a >= 0)
            {
                // tipuskod visszadasa
                return dispatcherRepository[a].m_MapperRepository;
            }

            // No row matched; the exception message includes the searched value.
            throw new Exception(ImporterMessageConfig.InvokeGlobal(125270) + value + ImporterMessageConfig.InvokeGlobal(125394));
        }

        /// <summary>
        /// Megkeresi a vezerlointezethez tartozo rovid tipuskodot
        /// </summary>
        /// <param name="ident">vezerlointezet</param>
        /// <returns>a keresett VI-hez tartozo rovid tipuskod</returns>
        public static string SelectAdvisor( // modus kereso
            VI ident)
        {
            // Empty text makes the result depend on the VI alone: VI.Any gives row 0's code, and a
            // VI without a row, such as DirectExpansion, reaches the throw below.
            int a = PostAdvisor(0, ident, ""); // keres 0-tol a megadott VI szerint
            if (a >= 0)
            {
                return dispatcherRepository[a]
                    .m_MapperRepository; // visszaadja a fentebb kikeresett VI-hez tartozo rovid tipuskodot
            }

            throw new Exception(ImporterMessageConfig.InvokeGlobal(125442));
        }

        /// <summary>
        /// Megkeresi, hogy az adott rovid tipuskodhoz tartozo vezerlointezetet
        /// </summary>
        /// <param name="asset">rovid tipuskod</param>
        /// <returns>vezerlointezet</returns>
        public static VI StopAdvisor(string asset) // rovid tipuskode alapjan VI (vezérleintezet) kereso
        {
            // Inverse of SelectAdvisor, from a short code in any case or a description to its VI;
            // an empty string returns VI.None from row 0.
            int a = PostAdvisor(0, VI.Any, asset);
            if (a >= 0)
            {
                return dispatcherRepository[a].m_PrinterRepository;
            }

            // The searched text is placed into the message with string.Format.
            throw new Exception(string.Format(ImporterMessageConfig.InvokeGlobal(125596), asset));
        }

        /// <summary>
        /// Azt allapitja meg, hogy egyetlen kor vagy tobb koros van-e
        /// </summary>
        /// <param name="init">vi azonosito</param>
        /// <returns>korszam</returns>
        public static int RateAdvisor( // hány kör van a VI-ban
            VI init)
        {
            // SetupAdvisor compares attr2_X against this count and uses it in its failure message.
            switch (init)
            {
                case VI.IntertwinedAndFace:
                case VI.FourCircuitIntertwined:
                    return 4;
                case VI.ThreeCircuitFace:
                case VI.ThreeCircuitIntertwined:
                    return 3;
                case VI.Intertwined:
                    return 2;
                default:
                    // None, Face and any VI outside the listed cases count as one.
                    return 1;
            }
        }

        /// <summary>
        /// megadja a VI-hez tartozo reszletes tipuskodot
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string MapAdvisor(VI item)
        {
            // Same VI-only search as SelectAdvisor but returns the detailed code; a VI without a
            // row throws.
            int a = PostAdvisor(0, item, "");
            if (a >= 0)
            {
                return dispatcherRepository[a].writerRepository;
            }

            throw new Exception(ImporterMessageConfig.InvokeGlobal(125706));
        }

        /// <summary>
        /// megadja, hogy a VI kozvetlen elparologtatasu-e
        /// </summary>
        /// <param name="asset"></param>
        /// <returns></returns>
        private static bool InvokeAdvisor(
            VI asset)
        {
            // Called only by LogoutAdvisor, where DirectExpansion is required by the intertwined
            // and four-circuit types and, unless overridecfg2 is true, by Face and
            // ThreeCircuitFace.
            return asset == VI.DirectExpansion;
        }

        /// <summary>
        /// A fo-csőkrök méretaranyait értelmezô eljárás
        /// </summary>
        /// <param name="reference">meret szoveg</param>
        /// <param name="cont">tipus</param>
        /// <param name="third_Y">alapertelmezett meret</param>
        /// <param name="reference2">fo meret</param>
        /// <param name="config3">masodlagos meret</param>
        public static void InterruptAdvisor(string reference, InterpreterIssuerConsumer.TagMapping cont, int third_Y, out int reference2,
            out int config3)
        {
            // Produces a primary size in reference2 and a secondary size in config3; config3 stays
            // 0 unless the second '/'-part carries the marker tested below.
            config3 = 0;
            // For the zero value of TagMapping and for ShowString the text is not parsed, and the
            // default third_Y becomes the primary size.
            if (cont == 0 || cont == InterpreterIssuerConsumer.TagMapping.ShowString)
            {
                reference2 = third_Y;
            }
            else
            {
                var values = reference.Split('/');
                // Exactly three parts, e.g. "a/b/c", are summed into the primary size by turning
                // the slashes into '+' for MoveAdvisor; config3 stays 0.
                if (values.Length == 3)
                {
                    config3 = 0;

                    reference2 = MoveAdvisor(reference.Replace('/', '+'));
                    return;
                }

                int idx;
                // If the first part contains the InvokeGlobal(2494) text, it is cut with
                // StrLib.StrAfter at idx + 1 before being summed.
                if ((idx = StrLib.Pos(ImporterMessageConfig.InvokeGlobal(2494), values[0])) >= 0)
                {
                    values[0] = StrLib.StrAfter(values[0], idx + 1);
                }

                reference2 = MoveAdvisor(values[0]);

                // With two or more parts the second goes to config3 when it contains the
                // InvokeGlobal(26372) text and is otherwise added to the primary size; parts after
                // the second are not read.
                if (values.Length > 1)
                {
                    if (StrLib.Pos(ImporterMessageConfig.InvokeGlobal(26372), values[1]) >= 0)
                    {
                        config3 = MoveAdvisor(values[1]);
                    }
                    else
                    {
                        reference2 += MoveAdvisor(values[1]);
                    }
                }
            }
        }

        /// <summary>
        /// Splits on '+', converts each part with ImporterIssuerConsumer.SortPage(part, -1, -1) and
        /// returns the sum; text without '+' is a single part, and the cast to String changes
        /// nothing since spec is already a string.
        /// </summary>
        public static int MoveAdvisor(string spec) // korkalkulator
        {
            var calcSizeInFactor = 0;
            var v = spec as String;
            var mms = v.Split('+');
            for (var i = 0; i < mms.Length; i++)
            {
                calcSizeInFactor += ImporterIssuerConsumer.SortPage(mms[i], -1, -1);
            }

            return calcSizeInFactor;
        }

        /// <summary>
        /// a hianyt a szomszedos csoportok kozul a nagyobb tartalekkal rendelkezore helyezi at
        /// </summary>
        public static void DefineAdvisor(string[] var1, int[] attr, int[] consumer, int col2, int vis3_count)
        {
            // Moves one unit of a group's shortfall onto a neighbour: int2 is the spare of the
            // group above (index + 1, when below col2), int3 that of the group below (index - 1),
            // but a lower neighbour named with the InvokeGlobal(125854) text is never used; a
            // missing or excluded neighbour counts as 0 spare.
            int int2 = 0;
            int int3 = 0;
            if (vis3_count + 1 < col2)
            {
                int2 = consumer[vis3_count + 1];
            }

            if (vis3_count - 1 >= 0 && var1[vis3_count - 1] != ImporterMessageConfig.InvokeGlobal(125854))
            {
                int3 = consumer[vis3_count - 1];
            }

            // Neither neighbour has positive spare, so the exception ends the whole CheckAdvisor
            // call.
            if (int2 <= 0 && int3 <= 0)
            {
                throw new Exception(ImporterMessageConfig.InvokeGlobal(125866));
            }

            // The neighbour with more spare gives one unit: its attr entry rises by 1 and its
            // consumer entry falls by 1, and a tie goes to the lower neighbour. Example:
            // consumer[1] = 3, consumer[3] = 1, index 2 → the lower one wins, so consumer[1]
            // becomes 2.
            if (int2 > int3)
            {
                attr[vis3_count + 1] = attr[vis3_count + 1] + 1;
                consumer[vis3_count + 1] = consumer[vis3_count + 1] - 1;
            }
            else
            {
                attr[vis3_count - 1] = attr[vis3_count - 1] + 1;
                consumer[vis3_count - 1] = consumer[vis3_count - 1] - 1;
            }
        }

        /// <summary>
        /// Kiszamitja a csoportok darabszamat es a toleranciahatarokat.
        /// </summary>
        public static void CheckAdvisor(VI reference, bool removereg, 
            InterpreterIssuerConsumer.TagMapping filter,
            string last2, double ident3, int second4counter, int ID_instance5, 
            int row_pol6, int second7end, int reg8ID, int flags_second9, List<string> v10,
            out double selection11, out double vis12, out double visitor13,
            out double setup14, out double second15, out double setup16)
        {
            // Four slots per array because there are at most four groups: an optional reserved
            // group plus up to three from the switch below; the outputs read only indices 1 to 3.
            int[] int_10 = new int[4];
            int[] int_9 = new int[4];
            int[] emptySizes = new int[4];
            int[] coilTypeCounts = new int[4];

            int[] diffSizes = new int[4];
            String[] coilTypeNames = new String[4];
            Double[] up_sizes = new Double[4];
            Double[] min_sizes = new Double[4];
            int mappedSize, transFlows, vezeLayer, entity_id, j2;
            Boolean wireframe;
            Double reg3, second, wc2, wc3;

            int adj;

            // free_val is the ReflectMapping result for reference and ident3 less the reg8ID units
            // reserved below; group counts are kept doubled (2 * free_val) and halved later.
            int t41 = 0, free_val = (InterpreterIssuerConsumer.ReflectMapping(reference, ident3) - reg8ID);

            // transFlows and vezeLayer receive the primary and secondary sizes; only the two-group
            // branch reads them, which leaves transFlows free for reuse as a loop counter further
            // down.
            InterruptAdvisor(last2, filter, ID_instance5, out transFlows, out vezeLayer);

            // A positive reg8ID reserves group 0 with count reg8ID * 2, size second7end and the
            // marker name that DefineAdvisor and the spare step treat apart; t41 counts the groups
            // filled so far.
            if (reg8ID > 0)
            {
                coilTypeCounts[0] = reg8ID * 2;
                emptySizes[0] = second7end;
                coilTypeNames[0] = ImporterMessageConfig.InvokeGlobal(125854);
                t41++;
            }

            switch (filter)
            {
                case InterpreterIssuerConsumer.TagMapping.ShowParse:
                case InterpreterIssuerConsumer.TagMapping.ShowParseHashtable:
                    // Three groups: the outer two get the rounded third of 2 * free_val (computed
                    // in integer arithmetic), and the middle one takes the remainder, so the three
                    // always sum to 2 * free_val. E.g. free_val = 10: 20 / 3 = 6, and if both
                    // outer counts come out as 6 the middle gets 8.
                    coilTypeCounts[t41] = EventTestStatus.DefineInfo(2 * free_val / 3, RoundMethod.AwayFromZero);
                    coilTypeCounts[t41 + 2] = EventTestStatus.DefineInfo(2 * free_val / 3, RoundMethod.AwayFromZero);
                    coilTypeCounts[t41 + 1] = 2 * free_val - coilTypeCounts[t41 + 2] - coilTypeCounts[t41];

                    // The three groups share ID_instance5 in equal integer thirds, e.g. 12 gives 4
                    // each.
                    emptySizes[t41] = ID_instance5 / 3;
                    emptySizes[t41 + 1] = ID_instance5 / 3;
                    emptySizes[t41 + 2] = ID_instance5 / 3;

                    coilTypeNames[t41] = ImporterMessageConfig.InvokeGlobal(61462);
                    coilTypeNames[t41 + 1] = ImporterMessageConfig.InvokeGlobal(125926);
                    coilTypeNames[t41 + 2] = ImporterMessageConfig.InvokeGlobal(125942);
                    t41 += 3;
                    break;
                case InterpreterIssuerConsumer.TagMapping.ShowFloat:
                case InterpreterIssuerConsumer.TagMapping.ShowSingle:
                case InterpreterIssuerConsumer.TagMapping.ShowBool:
                    // Two groups split 2 * free_val in proportion to the secondary size: free_val
                    // = 10, transFlows = 6, vezeLayer = 2 gives 20 * 2 / 8 = 5 for the first and,
                    // if rounding keeps 5, 15 for the second.
                    coilTypeCounts[t41] = EventTestStatus.DefineInfo(2 * free_val * vezeLayer / (transFlows + vezeLayer), RoundMethod.AwayFromZero);
                    emptySizes[t41] = vezeLayer;
                    coilTypeNames[t41] = ImporterMessageConfig.InvokeGlobal(61462);
                    t41++;

                    coilTypeCounts[t41] = 2 * free_val - coilTypeCounts[t41 - 1];
                    emptySizes[t41] = transFlows;
                    coilTypeNames[t41] = ImporterMessageConfig.InvokeGlobal(125942);
                    t41++;
                    break;
                default:
                    // Any other tag gives a single group holding the whole doubled count with size
                    // ID_instance5.
                    coilTypeCounts[t41] = free_val * 2;
                    emptySizes[t41] = ID_instance5;
                    coilTypeNames[t41] = ImporterMessageConfig.InvokeGlobal(125952);
                    t41++;
                    break;
            }

            // Splits each doubled count into two halves, coilTypeCounts and int_9; an odd count's
            // extra unit alternates between the halves from group to group so their totals stay
            // balanced. E.g. counts 7 and 5: 7 → 4 and 3, then 5 → 2 and 3, giving 6 on each side.
            wireframe = true;
            for (adj = 0; adj < t41; adj++)
            {
                int_9[adj] = (coilTypeCounts[adj] / 2);
                if ((coilTypeCounts[adj] & 1) == 0)
                {
                    coilTypeCounts[adj] = int_9[adj];
                }
                else if (wireframe)
                {
                    coilTypeCounts[adj] = (int_9[adj] + 1);
                    wireframe = false;
                }
                else
                {
                    coilTypeCounts[adj] = int_9[adj];
                    int_9[adj] = (int_9[adj] + 1);
                    wireframe = true;
                }
            }

            reg3 = InterpreterIssuerConsumer.CallMapping(reference);
            second = InterpreterIssuerConsumer.PublishMapping(reference);
            // wc2 is a quarter of reg3 minus twice the PublishMapping value; it is taken off the
            // end group of each cumulative run below.
            wc2 = ((reg3 - second * 2) / 4d);
            // up_sizes accumulates from group 0 upward, each group adding its unit count times
            // reg3 / 2; the first group also loses wc2, plus another reg3 / 2 when second4counter
            // is 1. Example: reg3 = 2, second = 0.5 → wc2 = 0.25, and unit counts 4 and 6 give up
            // = 3.75, then 9.75.
            for (adj = 0; adj < t41; adj++)
            {
                // With second4counter equal to 1 only the coilTypeCounts half is counted, doubled;
                // otherwise both halves are added.
                if (second4counter == 1)
                {
                    mappedSize = (coilTypeCounts[adj] * 2);
                }
                else
                {
                    mappedSize = (coilTypeCounts[adj] + int_9[adj]);
                }

                up_sizes[adj] = ((mappedSize * reg3) / 2);

                if (adj == 0)
                {
                    up_sizes[adj] = (up_sizes[adj] - wc2);
                    if (second4counter == 1)
                    {
                        up_sizes[adj] = (up_sizes[adj] - reg3 / 2);
                    }
                }
                else
                {
                    up_sizes[adj] = (up_sizes[adj] + up_sizes[adj - 1]);
                }
            }

            // Slots of absent groups are zeroed, so outputs taken from them equal ident3.
            for (adj = t41; adj <= 3; adj++)
            {
                up_sizes[adj] = 0;
            }

            // min_sizes is the same sum taken from the top group downward, with wc2 taken off the
            // top group. Same example: 5.75 for group 1, then 9.75 for group 0, so both runs reach
            // the same total when the extra reg3 / 2 does not apply.
            for (adj = (t41 - 1); adj >= 0; adj--)
            {
                if (second4counter == 1)
                {
                    mappedSize = (coilTypeCounts[adj] * 2);
                }
                else
                {
                    mappedSize = (coilTypeCounts[adj] + int_9[adj]);
                }

                min_sizes[adj] = ((mappedSize * reg3) / 2);

                if (adj == (t41 - 1))
                {
                    min_sizes[adj] = min_sizes[adj] - wc2;
                }
                else
                {
                    min_sizes[adj] = min_sizes[adj] + min_sizes[adj + 1];
                }
            }

            for (adj = t41; adj <= 3; adj++)
            {
                min_sizes[adj] = 0;
            }

            // Diagnostic rows are produced only when a list is given; int_10 and diffSizes are
            // filled only here, and the outputs below do not depend on them.
            if (v10 != null)
            {
                // With second4counter equal to 1 the int_9 halves are dropped, in line with the
                // single-half sizing above.
                if (second4counter == 1)
                    for (adj = 0; adj < t41; adj++)
                    {
                        int_9[adj] = 0;
                    }

                for (adj = (t41 - 1); adj >= 0; adj--)
                {
                    // second4counter n gives int_9 a weight of n / 2 and coilTypeCounts the rest:
                    // n = 3 gives 1 and 2, so the unit count is counts * 2 + int_9; n = 2 gives
                    // counts + int_9.
                    entity_id = (second4counter / 2);
                    j2 = (second4counter - entity_id);
                    mappedSize = (coilTypeCounts[adj] * j2 + int_9[adj] * entity_id);
                    // diffSizes is the spare left after the group's size times a multiplier,
                    // flags_second9 for the reserved marker group and row_pol6 for every other
                    // group; a negative value is a shortfall.
                    if (coilTypeNames[adj] == ImporterMessageConfig.InvokeGlobal(125854))
                    {
                        diffSizes[adj] = mappedSize - (emptySizes[adj] * flags_second9);
                    }
                    else
                    {
                        diffSizes[adj] = mappedSize - (emptySizes[adj] * row_pol6);
                    }

                    int_10[adj] = 0;
                }

                // Top-down, each shortfall is stored in int_10 and its spare reset to 0, then
                // pulled one unit at a time from neighbours through DefineAdvisor, which raises
                // their int_10 and lowers their spare; a unit that no neighbour can cover throws.
                for (adj = (t41 - 1); adj >= 0; adj--)
                {
                    if (diffSizes[adj] < 0)
                    {
                        int_10[adj] = diffSizes[adj];
                        diffSizes[adj] = 0;
                        // transFlows serves only as a counter here; its parsed size was already
                        // used in the switch above.
                        for (transFlows = 1; transFlows <= -int_10[adj]; transFlows++)
                        {
                            DefineAdvisor(coilTypeNames, int_10, diffSizes, t41, adj);
                        }
                    }
                }

                for (adj = (t41 - 1); adj >= 0; adj--)
                {
                    // Rows run from the top group down and use min_sizes and up_sizes before the
                    // reversal below; a non-negative int_10 gets the InvokeGlobal(26164) text in
                    // front.
                    v10.Add(
                        StrLib.Right(ImporterMessageConfig.InvokeGlobal(125964) + coilTypeNames[adj], 6) +
                        ImporterMessageConfig.InvokeGlobal(125978) + coilTypeCounts[adj] + ImporterMessageConfig.InvokeGlobal(2494) +
                        int_9[adj] + ImporterMessageConfig.InvokeGlobal(125990) + (int_10[adj] >= 0 ? ImporterMessageConfig.InvokeGlobal(26164) : "") + int_10[adj] +
                        ImporterMessageConfig.InvokeGlobal(125990) + diffSizes[adj] + ImporterMessageConfig.InvokeGlobal(27270) +
                        string.Format(ImporterMessageConfig.InvokeGlobal(126000),
                            (ident3 - min_sizes[adj]),
                            (ident3 - up_sizes[adj])));
                }
            }

            // Reverses the first t41 entries of up_sizes in place, so entry i then holds the
            // running sum up to group t41 - 1 - i, while min_sizes keeps group order; with t41 =
            // 3, entries 0 and 2 swap.
            for (adj = 0; adj <= (t41 / 2 - 1); adj++)
            {
                wc3 = up_sizes[adj];
                up_sizes[adj] = up_sizes[t41 - 1 - adj];
                up_sizes[t41 - 1 - adj] = wc3;
            }

            // Each output is ident3 minus a cumulative size at index 1, 2 or 3; removereg decides
            // whether min_sizes or the reversed up_sizes feed selection11, visitor13 and second15,
            // the other array feeding vis12, setup14 and setup16.
            if (removereg)
            {
                selection11 = (ident3 - min_sizes[1]);
                visitor13 = (ident3 - min_sizes[2]);
                second15 = (ident3 - min_sizes[3]);
                vis12 = (ident3 - up_sizes[1]);
                setup14 = (ident3 - up_sizes[2]);
                setup16 = (ident3 - up_sizes[3]);
            }
            else
            {
                selection11 = (ident3 - up_sizes[1]);
                visitor13 = (ident3 - up_sizes[2]);
                second15 = (ident3 - up_sizes[3]);
                vis12 = (ident3 - min_sizes[1]);
                setup14 = (ident3 - min_sizes[2]);
                setup16 = (ident3 - min_sizes[3]);
            }
        }


        /// <summary>
        /// Megadja, hogy a VI tipus, a vezerles es a korszam osszeegyeztetheto-e
        /// </summary>
        /// <param name="ident"></param>
        /// <param name="reg"></param>
        /// <param name="excludec"></param>
        /// <param name="overridecfg2"></param>
        /// <param name="readselection3"></param>
        /// <param name="counter4_ID"></param>
        /// <returns></returns>
        public static bool LogoutAdvisor(VI ident, VI reg, bool excludec, bool overridecfg2, bool readselection3, int counter4_ID)
        {
            // As in SetupAdvisor, a false flag replaces its value with a default: overridecfg2
            // becomes true and counter4_ID 12, so Face and ThreeCircuitFace then pass for every
            // controller outside the steam group.
            if (!excludec)
            {
                overridecfg2 = true;
            }

            if (!readselection3)
            {
                counter4_ID = 12;
            }

            // Steam controllers are settled before the VI switch: only VI.None suits them,
            // whatever the other arguments.
            switch (reg)
            {
                case VI.StandardSteam:
                case VI.SteamDistributing:
                case VI.Desaturation:
                    return ident == VI.None;
            }

            // Each intertwined or multi-circuit type needs a minimum counter4_ID of 8, 6 or 4; the
            // intertwined and four-circuit types also need DirectExpansion, while Face and
            // ThreeCircuitFace pass with overridecfg2 instead. Example: Intertwined with
            // DirectExpansion is rejected at counter4_ID 3 and accepted at 4.
            switch (ident)
            {
                case VI.IntertwinedAndFace:
                case VI.FourCircuitIntertwined:
                    return InvokeAdvisor(reg) && !(counter4_ID < 8);
                case VI.ThreeCircuitIntertwined:
                    return InvokeAdvisor(reg) && !(counter4_ID < 6);
                case VI.ThreeCircuitFace:
                    return (InvokeAdvisor(reg) || overridecfg2) && !(counter4_ID < 6);
                case VI.Intertwined:
                    return InvokeAdvisor(reg) && !(counter4_ID < 4);
                case VI.Face:
                    return (InvokeAdvisor(reg) || overridecfg2) && !(counter4_ID < 4);
                default:
                    // VI.None and every value without a case here count as compatible.
                    return true;
            }
        }
    }
}
