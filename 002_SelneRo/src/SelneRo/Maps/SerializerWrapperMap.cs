using System;
using static System.Math;
using System.Collections;
using SelneRo.States;
using System.Collections.Generic;
using SelneRo.Select.General;
using CoilSelectorAssembly.Configurations;
using SelneRo.Select.Values;

namespace SelneRo.Maps
{
    /// <summary>
    /// Array and comparison helpers.
    /// </summary>
    public class SerializerWrapperMap
    {
        public SerializerWrapperMap()
        {
            MockSerializerStatus.LoginTests();
        }

        /// <summary>
        /// Create an array of the given length filled with the given value.
        /// </summary>
        /// <param name="offset_res"></param>
        /// <param name="reg"></param>
        /// <returns></returns>
        public static double[] InstantiateException(int offset_res, double reg)
        {
            // A negative length throws; a length of zero gives an empty array.
            double[] ns = new double[offset_res];
            for (int i = 0; i < ns.Length; ++i)
            {
                ns[i] = reg;
            }
            return (ns);
        }

        /// <summary>
        /// From http://support.microsoft.com/default.aspx?scid=kb%3Ben-us%3B320167&x=5&y=13
        /// This method returns an object[] so that it can be used as an argument in other methods that accept paramarrays.
        /// </summary>
        /// <param name="first"></param>
        /// <returns></returns>
        public static object[] CreateException(ICollection first)
        {
            object[] result = new Object[first.Count];
            first.CopyTo(result, 0);
            return result;
        }

        /// <summary>
        /// Concatenate the items in the collection into a single string, separating the items with the given character.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="cust"></param>
        /// <returns></returns>
        public static string CustomizeException(ICollection value, char cust)
        {
            if (value.Count == 0)
                return ("");
            object[] sung = new object[value.Count];
            value.CopyTo(sung, 0);
            // Null elements throw here, because ToString is called on each one.
            string str = sung[0].ToString();
            for (int i = 1; i < sung.Length; ++i)
            {
                str += cust + sung[i].ToString();
            }
            return (str);
        }

        /// <summary>
        /// Do a compareOp on arg1 and each of arg2, returning the arg2 value that arg1 compares to. If none comes back
        /// true, return deflt.
        /// </summary>
        /// <param name="param"></param>
        /// <param name="col"></param>
        /// <param name="template"></param>
        /// <param name="ord2"></param>
        /// <returns></returns>
        public static double PopException(double param, CompareOp col, double[] template, double ord2)
        {
            // Returns the first matching element, using a tolerance of 0; ord2 is the fallback
            // when no element matches.
            int r = CompareException(param, col, template, 0);
            if (r != -1)
                return (template[r]);
            return (ord2);
        }

        /// <summary>
        /// Compare(arg1, arg2[index]
        /// </summary>
        /// <param name="position_var1"></param>
        /// <param name="pred"></param>
        /// <param name="dir"></param>
        /// <returns></returns>
        public static int AddException(int position_var1, CompareOp pred, int[] dir)
        {
            for (int i = 0; i < dir.Length; ++i)
            {
                if (EventTestStatus.PostInfo(position_var1, dir[i], pred))
                    return (i);
            }
            return (-1);
        }

        /// <summary>
        /// Compare(arg1, arg2) where arg2 is a collection of ints.
        /// </summary>
        /// <param name="row_last"></param>
        /// <param name="attr"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static int ViewException(int row_last, CompareOp attr, List<int> filter)
        {
            for (int i = 0; i < filter.Count; ++i)
            {
                if (EventTestStatus.PostInfo(row_last, filter[i], attr))
                    return (i);
            }
            return (-1);
        }

        /// <summary>
        /// Compares arg1 with the elements of arg2
        /// </summary>
        public static int CompareException(double task, CompareOp ivk, double[] state, double task2 = 0)
        {
            for (int i = 0; i < state.Length; ++i)
            {
                if (EventTestStatus.ConnectInfo(task, state[i], ivk, task2))
                    return (i);
            }
            return (-1);
        }

        /// <summary>
        /// Compares arg1 with the elements of arg2
        /// </summary>
        public static int ListException(double reference, double cust, double[] util)
        {
            // NaN never compares equal and would make the sign test meaningless, so it is rejected
            // up front.
            if (Double.IsNaN(reference))
                throw new Exception(ImporterMessageConfig.InvokeGlobal(38916));
            // Returns the first index where the array equals the reference or the sign of (value -
            // reference) flips, with entries equal to cust excluded as gaps. For {1, 3, 5} and
            // reference 4 this gives 2.
            if (util[0] == reference && util[0] != cust)
                return (0);

            for (int i = 1; i < util.Length; ++i)
            {
                if (util[i] == reference ||
                    ((util[i - 1] - reference < 0) != (util[i] - reference < 0) && util[i] != cust && util[i - 1] != cust))
                    return (i);
            }
            return (-1);
        }

        /// <summary>
        /// Like Compare(), but returns the highest arg2 index value that succeeds.
        /// </summary>
        /// <param name="v"></param>
        /// <param name="ord"></param>
        /// <param name="role"></param>
        /// <returns></returns>
        public static int StartException(double v, CompareOp ord, double[] role)
        {
            for (int i = role.Length - 1; i >= 0; --i)
            {
                if (EventTestStatus.ConnectInfo(v, role[i], ord, 0))
                    return (i);
            }
            return (-1);
        }

        /// <summary>
        /// Return true if arg1 == arg2[i] for any i
        /// </summary>
        /// <param name="last"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static bool DeleteException(VI last, params VI[] list)
        {
            foreach (VI item in list)
            {
                if (item == last)
                    return (true);
            }

            return (false);
        }

        /// <summary>
        /// Return true if all the strings in arg1 are found in arg2 and vice versa.
        /// </summary>
        /// <param name="v"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static bool FillException(string[] v, string[] b)
        {
            bool eq = (b.Length == v.Length);

            if (!eq)
                return (eq);

            for (int i = 0; i < v.Length; ++i)
            {
                bool found = false;
                for (int j = 0; j < b.Length; ++j)
                {
                    if (v[i] == b[j])
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    eq = false;
                    break;
                }
            }

            return (eq);
        }

        /// <summary>
        /// Return true if arg1 is within delta of any element in values.
        /// </summary>
        /// <param name="task"></param>
        /// <param name="counter"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static bool PostException(double task, double counter, params double[] list)
        {
            foreach (var item in list)
            {
                double item_double = (double)item;
                // The tolerance test is delegated to MapInfo, which receives the absolute
                // difference and the allowed delta.
                if (EventTestStatus.MapInfo(Abs(task - item_double), counter))
                    return (true);
            }
            return (false);
        }

        /// <summary>
        /// Return true if arg1 is the same instance as arg2[i] for any i.
        /// </summary>
        /// <param name="v"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static bool ConnectException(object v, params object[] list)
        {
            foreach (object item in list)
            {
                if (item == v)
                {
                    return true;
                }
            }
            return (false);
        }

        /// <summary>
        /// Create an object[] of the combined object arrays.
        ///
        /// Note we use reference equality, not value equality to compare the elements. If an object instance is in array1 and is an
        /// equal object but a different instance in array2, it will be in the resulting array twice.
        /// </summary>
        public static object[] SetupException(object[] setup, object[] cfg)
        {
            int cosmo = setup != null ? setup.Length : 0;
            int filter = cfg != null ? cfg.Length : 0;
            object[] and = new Object[cosmo + filter];
            if (cosmo > 0)
                setup.CopyTo(and, 0);
            if (filter > 0)
                cfg.CopyTo(and, cosmo);
            return (and);
        }

        /// <summary>
        /// Create a VI[] of the combined VI arrays.
        ///
        /// Note we use reference equality, not value equality to compare
        /// the elements. If an object instance is in array1 and is an
        /// equal object but a different instance in array2, it will be
        /// in the resulting array twice.
        /// </summary>
        public static VI[] GetException(VI[] task, VI[] ord)
        {
            int deltax0 = task != null ? task.Length : 0;
            int timestamp0 = ord != null ? ord.Length : 0;
            VI[] results = new VI[deltax0 + timestamp0];
            if (deltax0 > 0)
                task.CopyTo(results, 0);

            if (timestamp0 > 0)
                ord.CopyTo(results, deltax0);

            return (results);
        }

        /// <summary>
        /// Return true if both byte arrays have the same length and contents.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static bool ExcludeException(byte[] first, byte[] token)
        {
            bool eq = (first.Length == token.Length);
            if (eq)
            {
                for (int i = 0; i < first.Length; ++i)
                {
                    eq = (first[i] == token[i]);
                    if (!eq)
                        break;
                }
            }
            return (eq);
        }

        /// <summary>
        /// return true if pos_arg1, pos_arg2, and length are valid for the args
        /// and the length segments compare equal.
        /// </summary>
        /// <param name="var1"></param>
        /// <param name="b"></param>
        /// <param name="min_rule"></param>
        /// <param name="maxtoken2"></param>
        /// <param name="reg3max"></param>
        /// <returns></returns>
        public static bool CalculateException(byte[] var1, byte[] b, int min_rule, int maxtoken2, int reg3max)
        {
            bool ret = false;
            if (min_rule + reg3max <= var1.Length &&
                maxtoken2 + reg3max <= b.Length)
            {
                ret = true;
                for (int i = 0; i < reg3max; ++i)
                {
                    ret = (var1[min_rule + i] == b[maxtoken2 + i]);
                    if (!ret)
                        break;
                }
            }
            return (ret);
        }

        /// <summary>
        /// Collect all elements of arg2 for which Compare(arg1, element, compOp)
        /// </summary>
        /// <param name="setup"></param>
        /// <param name="connection"></param>
        /// <param name="consumer"></param>
        /// <returns></returns>
        public static double[] SelectException(double setup, CompareOp connection, double[] consumer)
        {
            System.Collections.Generic.List<double> list = new System.Collections.Generic.List<double>();
            for (int i = 0; i < consumer.Length; ++i)
            {
                if (EventTestStatus.ConnectInfo(setup, consumer[i], connection, 0))
                    list.Add(consumer[i]);
            }

            return (list.ToArray());
        }

        /// <summary>
        /// Return the max value in the source.
        /// </summary>
        /// <param name="spec"></param>
        /// <returns></returns>
        public static double StopException(double[] spec)
        {
            return (RateException(spec, EventTestStatus.WriteReg()));
        }

        /// <summary>
        /// Return the max value in the source arg1
        /// </summary>
        /// <param name="init"></param>
        /// <param name="cust"></param>
        /// <returns></returns>
        public static double RateException(double[] init, double cust)
        {
            // An empty input throws. If every element is excluded by cust, the starting value from
            // WriteReg is returned unchanged.
            if (init.Length == 0)
                throw new Exception(ImporterMessageConfig.InvokeGlobal(38962));
            double max = EventTestStatus.WriteReg();
            for (int i = 0; i < init.Length; ++i)
            {
                // When cust is NaN, only NaN values are skipped; otherwise only values equal to
                // cust are skipped, which is why NaN needs separate handling.
                if ((!Double.IsNaN(init[i]) && Double.IsNaN(cust)) ||
                    (!Double.IsNaN(cust) && init[i] != cust))
                {
                    if (Double.IsNaN(max))
                        max = init[i];
                    else
                        max = Max(max, init[i]);
                }
            }
            return (max);
        }

        /// <summary>
        /// Return the min value in the source.
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        public static double MapException(double[] task)
        {
            return (InvokeException(task, EventTestStatus.WriteReg()));
        }

        /// <summary>
        /// Return the min value in the source arg1
        /// </summary>
        public static double InvokeException(double[] param, double reg)
        {
            if (param.Length == 0)
                throw new Exception(ImporterMessageConfig.InvokeGlobal(39056));
            double min = EventTestStatus.WriteReg();
            for (int i = 0; i < param.Length; ++i)
            {
                if ((!Double.IsNaN(param[i]) && Double.IsNaN(reg)) ||
                    (!Double.IsNaN(reg) && param[i] != reg))
                {
                    if (Double.IsNaN(min))
                        min = param[i];
                    else
                        min = Min(min, param[i]);
                }
            }
            return (min);
        }

        /// <summary>
        /// Returns an array of all the unique elements in source, sorted ascending. If iscaller is false, dir is ignored.
        /// </summary>
        public static double[] InterruptException(double[] key, bool iscaller, double dir = 0)
        {
            double[] unisort = null;
            MoveException<double>(ref unisort, key.Length);
            Array.Copy(key, unisort, key.Length);
            Array.Sort(unisort);

            // Values within dir of the last kept value are dropped, so with dir 0.5, {1, 1.2, 2}
            // becomes {1, 2}. Comparing against the last kept value, not the previous element,
            // keeps chains from merging.
            if (iscaller && unisort.Length > 0)
            {
                double item = unisort[0];
                int defaultj = 1;       // maintain a separate index in case some elements are eliminate
                for (int i = 1; i < unisort.Length; ++i)
                {
                    if (!EventTestStatus.MapInfo(Abs(unisort[i] - item), dir))
                    {
                        item = unisort[i];
                        unisort[defaultj] = item;
                        defaultj++;
                    }
                }
                MoveException<double>(ref unisort, defaultj);
            }

            return (unisort);
        }

        /// <summary>
        /// Generic helper method for resizing an array while preserving the array contents.
        /// </summary>
        public static void MoveException<T>(ref T[] v, int sum_cust)
        {
            // A null array is allocated at the new size; a same-size array is left as it is.
            if (v == null)
            {
                v = new T[sum_cust];
            }
            else if (v.Length != sum_cust)
            {
                Array.Resize<T>(ref v, sum_cust);
            }
        }

        /// <summary>
        /// Generic helper method for resizing a 2D array while preserving the contents.
        /// </summary>
        public static void DefineException<T>(ref T[,] last, int pol_High, int rulemax)
        {
            T[,] tmp = new T[pol_High, rulemax];
            if (last != null)
            {
                int rulemax2 = Math.Min(last.GetLength(1), tmp.GetLength(1));
                int to_high = Math.Min(last.GetLength(0), tmp.GetLength(0));
                for (int i = 0; i < to_high; i++)
                {
                    // Row-major copy: each row's first rulemax2 elements are copied to the
                    // matching row, so shrinking either dimension truncates.
                    Array.Copy(last, i * last.GetLength(1), tmp, i * tmp.GetLength(1), rulemax2);
                }                     
            }
            last = tmp;
        }
    }
}
