/*
 * Searches a one-dimensional range for the argument whose evaluated output comes closest to a
 * target vector, on a grid of points that the caller evaluates one at a time and that refines
 * itself recursively. The caller loops on ChangeAdvisor to get the next argument and answers each
 * one with QueryAdvisor, while m_FieldRepository moves from sampling (1) through refinement (2) to
 * result scanning (3). Around promising points a child ReponseTaskMock grid is built between the
 * two neighbours, and children follow the same protocol. In phase 3, WriteAdvisor picks one
 * result, AwakeAdvisor picks one by tag, and SearchAdvisor dumps the tree as text.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Linq;
using SelneRo.Serialization;
using SelneRo.States;
using SelneRo.Candidates;
using SelneRo.Database;
using SelneRo.Select.General;
using SelneRo.Maps;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Messages;
using CoilSelectorAssembly.Consumers;
using System.Security.Policy;
using CoilSelectorAssembly.Exceptions;
using PelmeBex.Select.General;

namespace CoilSelectorAssembly.Mocks
{
    public class ReponseTaskMock
    {
        /// <summary>
        /// Grid spacing, (end - start) / interval count; also the step used when the grid is
        /// extended past either end.
        /// </summary>
        private double _ProccesorRepository;
        /// <summary>
        /// Tolerance used by CalcAdvisor, compared either with a point's residual or with the
        /// spacing.
        /// </summary>
        private double m_ParamRepository;
        /// <summary>
        /// Residual of the current result; with adapterRepository (its tag) and _ValRepository (its
        /// values) it is filled in phase 3 and read through FindAdvisor, OrderAdvisor and
        /// PushAdvisor.
        /// </summary>
        private double definitionRepository;
        private double[] _ValRepository;
        private int adapterRepository;


        /// <summary>
        /// Grid points in ascending argument order, all of type QueueRepository; the list grows at
        /// either end when the grid is extended.
        /// </summary>
        private List<Object> productRepository;
        /// <summary>
        /// Left and right neighbour points from the parent grid, set only on child grids; an
        /// extension copies them instead of asking for a new evaluation, then clears them.
        /// </summary>
        private QueueRepository attributeRepository;
        private QueueRepository _ModelRepository;

        /// <summary>
        /// Target vector; its length fixes the size of every point's value array and picks scalar
        /// or Euclidean residuals.
        /// </summary>
        private double[] m_CreatorRepository;
        /// <summary>
        /// Cursor into productRepository, shared by all three phases and reset by PrepareAdvisor.
        /// </summary>
        private int globalRepository;
        private int serializerRepository;
        /// <summary>
        /// Interval count handed to each child grid.
        /// </summary>
        private int annotationRepository;
        /// <summary>
        /// Phase: 1 sampling, 2 refinement, 3 result scanning; the result accessors throw unless it
        /// is 3.
        /// </summary>
        private int m_FieldRepository;
        /// <summary>
        /// Child grid that is being sampled during phase 2; QueryAdvisor forwards values to it.
        /// </summary>
        private ReponseTaskMock _ObjectRepository;
        /// <summary>
        /// Set after a left extension with no parent neighbour, so QueryAdvisor writes into point
        /// 0.
        /// </summary>
        private bool _ContainerRepository;
        /// <summary>
        /// Convergence mode for CalcAdvisor: Variable tests the residual, any other value tests the
        /// spacing.
        /// </summary>
        private DeviceContextType _BaseRepository;
        /// <summary>
        /// When true and the target has one entry, residuals are signed and candidates are sign
        /// changes between adjacent points.
        /// </summary>
        private bool candidateRepository;


        /// <summary>
        /// Example: setup 0, b 1, v3 10 gives spacing 0.1 and eleven points at 0, 0.1, ..., 1. v3
        /// of 0 divides by zero, which for doubles yields Infinity or NaN rather than an exception.
        /// </summary>
        public ReponseTaskMock(double setup, double b, double[] third, double visitor2 = 0.1, int v3 = 10,
            DeviceContextType setup4 = DeviceContextType.Variable, int index_vis5 = -1, bool result6reguired = true)
        {
            MockSerializerStatus.LoginTests();
            // Afterwards m_CreatorRepository must hold third.Length entries, since the loop below
            // writes every index.
            SerializerWrapperMap.MoveException(ref m_CreatorRepository, third.Length);

            for (int a = 0; a < third.Length; a++)
                m_CreatorRepository[a] = third[a];

            _ProccesorRepository = (b - setup) / v3;
            m_ParamRepository = visitor2;
            serializerRepository = v3;
            _BaseRepository = setup4;

            // A negative index_vis5 makes children use the same interval count as this grid.
            if (index_vis5 < 0)
                annotationRepository = v3;
            else
                annotationRepository = index_vis5;

            candidateRepository = result6reguired;

            productRepository = new List<object>();
            // Inclusive bound: v3 intervals need v3 + 1 points.
            for (int c = 0; c <= v3; c++)
            {
                QueueRepository e = new QueueRepository();
                e.facadeRepository = setup + _ProccesorRepository * c;
                SerializerWrapperMap.MoveException<double>(ref e.m_ProcessRepository, m_CreatorRepository.Length);

                productRepository.Add(e);
            }

            // A top-level grid has no parent neighbours; ChangeAdvisor sets these on each child
            // right after constructing it.
            attributeRepository = null;
            _ModelRepository = null;
            PrepareAdvisor(1);
        }


        public string CollectAdvisor()
        {
            List<string> a = new List<string>();
            SearchAdvisor(a);
            return StrLib.Join(a, null);
        }


        /// <summary>
        /// Scans every phase-3 result and keeps one: Writeln keeps the largest argument, File the
        /// smallest, and anything else the smallest absolute residual. The winner's residual, tag
        /// and values are stored so that LoginAdvisor, RegisterAdvisor and IncludeAdvisor return
        /// them afterwards.
        /// </summary>
        public double WriteAdvisor(FollowedContentExceptionCode reference = default(FollowedContentExceptionCode))
        {
            if (m_FieldRepository != 3)
                throw new Exception(ImporterMessageConfig.InvokeGlobal(122508));

            // Resets the cursors of the whole tree so that the scan starts again from the first
            // point.
            PrepareAdvisor(3, true);

            bool client, clone;
            double temp, record_c;

            ChangeAdvisor(out record_c, out client, out clone);
            // control still true after the first call means no candidate was found at all.
            if (clone)
                throw new Exception(ImporterMessageConfig.InvokeGlobal(122728));


            double recordloss = Math.Abs(FindAdvisor());
            int recordindex = OrderAdvisor();
            double[] recordval = PushAdvisor();

            ChangeAdvisor(out temp, out client, out clone);
            // Each phase-3 call to ChangeAdvisor moves the cursor on and fills the result fields,
            // which FindAdvisor, OrderAdvisor and PushAdvisor read back.
            while (!clone)
            {
                double loss = Math.Abs(FindAdvisor());
                bool condition;
                switch (reference)
                {
                    case FollowedContentExceptionCode.Writeln:
                        condition = (temp > record_c);
                        break;
                    case FollowedContentExceptionCode.File:
                        condition = (temp < record_c);
                        break;
                    default:
                        condition = (loss < recordloss);
                        break;
                }


                if (condition)
                {
                    record_c = temp;
                    recordloss = loss;
                    recordindex = OrderAdvisor();
                    recordval = PushAdvisor();
                }

                ChangeAdvisor(out temp, out client, out clone);
            }

            // Stores the chosen result, because the scan above overwrote these fields with the
            // last candidate it saw.
            definitionRepository = recordloss;
            adapterRepository = recordindex;
            _ValRepository = recordval;

            return record_c;
        }
        /// <summary>
        /// Adds one text line per point: selection_size indent units, then argument, values,
        /// residual and tag. Child grids follow their point, indented two more units.
        /// </summary>
        public void SearchAdvisor(List<string> init, int selection_size = 0)
        {
            for (int a = 0; a < productRepository.Count; a++)
            {
                QueueRepository b = PublishAdvisor(a);
                string c = "";
                for (int e = 1; e <= selection_size; e++)
                    c = c + ImporterMessageConfig.InvokeGlobal(3792);

                c = c + b.facadeRepository.ToString();
                for (int i = 0; i < b.m_ProcessRepository.Length; i++)
                    c = c + ImporterMessageConfig.InvokeGlobal(0) + b.m_ProcessRepository[i].ToString();

                c = c + ImporterMessageConfig.InvokeGlobal(0) + b._RefRepository.ToString() +
                    ImporterMessageConfig.InvokeGlobal(0) + b._TagRepository.ToString();

                init.Add(c);
                if (b._ClassRepository != null)
                    b._ClassRepository.SearchAdvisor(init, selection_size + 2);
            }
        }

        private double FindAdvisor()
        {
            if (m_FieldRepository != 3)
                throw new Exception(ImporterMessageConfig.InvokeGlobal(122996));
            return definitionRepository;
        }

        public double LoginAdvisor()
        {
            return FindAdvisor();
        }
        private int OrderAdvisor()
        {
            if (m_FieldRepository != 3)
                throw new Exception(ImporterMessageConfig.InvokeGlobal(123144));
            return adapterRepository;
        }

        public int RegisterAdvisor()
        {
            return OrderAdvisor();
        }
        private double[] PushAdvisor()
        {
            if (m_FieldRepository != 3)
                throw new Exception(ImporterMessageConfig.InvokeGlobal(123300));
            return _ValRepository;
        }

        public double[] IncludeAdvisor()
        {
            return PushAdvisor();
        }
        /// <summary>
        /// In Variable mode a residual of -0.05 with tolerance 0.1 counts as converged; in the
        /// other mode only a spacing of at most 0.1 does, whatever the residual.
        /// </summary>
        private bool CalcAdvisor(QueueRepository res)
        {
            if (_BaseRepository == DeviceContextType.Variable)
                return (Math.Abs(res._RefRepository) <= m_ParamRepository);
            else
                return (Math.Abs(_ProccesorRepository) <= m_ParamRepository);
        }
        /// <summary>
        /// Returns in i the next argument to evaluate or the next result. control false means i is
        /// ready, for evaluation in phases 1 and 2 or as a result in phase 3. counter true means
        /// phase 3 has been reached, and control true with counter true means no more results. The
        /// phases can run on within one call, from 1 into 2 into 3.
        /// </summary>
        public void ChangeAdvisor(out double i, out bool counter, out bool control)
        {
            i = EventTestStatus.WriteReg();
            counter = false;
            control = true;

            // Sampling: points are handed out in order until the cursor passes the end, then the
            // grid is extended right, then left; if neither extension applies, refinement starts
            // in the same call.
            if (m_FieldRepository == 1)
            {
                control = false;
                if (globalRepository < productRepository.Count)
                    i = PublishAdvisor(globalRepository).facadeRepository;
                else
                {
                    if (CloneAdvisor())
                        i = PublishAdvisor(productRepository.Count - 1).facadeRepository;
                    else if (CountAdvisor())
                        i = PublishAdvisor(0).facadeRepository;
                    else
                    {
                        PrepareAdvisor(2);
                        control = true;
                    }
                }
            }

            // Refinement walks the interior points; the cursor stays on a point while its child
            // still needs evaluations, so the next call resumes there.
            while (control && m_FieldRepository == 2)
            {
                control = true;
                QueueRepository e, b, c;
                double a;
                bool o, s;
                ClientIssuerConsumer v;

                // A point that is a candidate and not yet converged gets a child grid spanning the
                // bracket that ManageAdvisor chose.
                if (ManageAdvisor(globalRepository, out e, out v))
                    if (!CalcAdvisor(e))
                    {
                        if (e._ClassRepository == null)
                        {
                            switch (v)
                            {
                                case ClientIssuerConsumer.Lefthand:
                                    b = PublishAdvisor(globalRepository - 1);
                                    c = e;
                                    break;
                                case ClientIssuerConsumer.Righthand:
                                    b = e;
                                    c = PublishAdvisor(globalRepository + 1);
                                    break;
                                default:
                                    b = PublishAdvisor(globalRepository - 1);
                                    c = PublishAdvisor(globalRepository + 1);
                                    break;
                            }
                            // Example: neighbours at 0 and 1 with 10 child intervals give a =
                            // 1/12, so the child runs from 1/12 to 11/12 in steps of 1/12, and a
                            // one-step extension lands exactly on a neighbour, which is why the
                            // neighbours are passed on.
                            a = (c.facadeRepository - b.facadeRepository) / (2 + annotationRepository);
                            e._ClassRepository = new ReponseTaskMock(b.facadeRepository + a, c.facadeRepository - a,
                                m_CreatorRepository, m_ParamRepository, annotationRepository, _BaseRepository, -1, candidateRepository);
                            _ObjectRepository = e._ClassRepository;
                            _ObjectRepository.attributeRepository = b;
                            _ObjectRepository._ModelRepository = c;

                        }

                        // o means the child has reached phase 3, so its cursor is reset for the
                        // later scan. Otherwise, when s is false, the child has an argument for
                        // the caller to evaluate and this call returns it.
                        e._ClassRepository.ChangeAdvisor(out i, out o, out s);
                        if (o)
                            e._ClassRepository.PrepareAdvisor(3);
                        else if (!s)
                        {
                            control = false;
                            break;
                        }
                    }
                _ObjectRepository = null;
                globalRepository++;
                // The last point has no right neighbour, so refinement stops one short of the end,
                // and PrepareAdvisor(3) resets the cursor for the scan.
                if (globalRepository >= productRepository.Count - 1)
                    PrepareAdvisor(3);
            }

            // Result scan: each call yields at most one candidate. A converged point gives its own
            // data; an unconverged one gives its child's results, one per call, until the child
            // runs out.
            while (m_FieldRepository == 3 && control)
            {
                counter = true;
                if (globalRepository >= productRepository.Count - 1) return;
                control = true;

                QueueRepository e;
                double a, b;
                bool o, s;
                ClientIssuerConsumer v;

                if (ManageAdvisor(globalRepository, out e, out v))
                {
                    if (!CalcAdvisor(e))
                    {
                        e._ClassRepository.ChangeAdvisor(out i, out o, out s);
                        control = s;
                        if (!control)
                        {
                            definitionRepository = e._ClassRepository.FindAdvisor();
                            adapterRepository = e._ClassRepository.OrderAdvisor();
                            _ValRepository = e._ClassRepository.PushAdvisor();

                            return;
                        }
                    }
                    else
                    {
                        i = e.facadeRepository;
                        definitionRepository = e._RefRepository;
                        adapterRepository = e._TagRepository;
                        _ValRepository = e.m_ProcessRepository;
                        control = false;
                    }
                }
                globalRepository++;
            }
        }

        /// <summary>
        /// Index must be within the list; the cast assumes every element is a QueueRepository.
        /// </summary>
        private QueueRepository PublishAdvisor(int no_setup)
        {
            return (QueueRepository)productRepository[no_setup];
        }


        private void DestroyAdvisor()
        {
            throw new Exception(ImporterMessageConfig.InvokeGlobal(123440));
        }

        /// <summary>
        /// Finds the point anywhere in the tree whose tag best satisfies res against
        /// selection_counter, stores its residual, tag and values as the result and returns its
        /// argument, or the EventTestStatus.WriteReg() value when none matches.
        /// </summary>
        public double AwakeAdvisor(CompareOp res, int selection_counter)
        {
            int indexDir;
            var index = ConcatAdvisor(res, selection_counter, out indexDir);
            if (index != null)
            {
                definitionRepository = index._RefRepository;
                adapterRepository = index._TagRepository;
                _ValRepository = index.m_ProcessRepository;
                return index.facadeRepository;
            }
            return EventTestStatus.WriteReg();
        }

        /// <summary>
        /// distance is how far a tag is from meeting the comparison; negative means it fails.
        /// Example: target 5 with Lt and tags 2 and 4 gives distances 2 and 0, so tag 4 wins. Any
        /// other operator accepts every tag not equal to the target with distance 0.
        /// </summary>
        private QueueRepository ConcatAdvisor(CompareOp last, int indexOf_b, out int dir)
        {
            dir = -1;
            QueueRepository index = null;

            for (int a = 0; a < productRepository.Count; a++)
            {
                QueueRepository lineRes = PublishAdvisor(a);
                int d = lineRes._TagRepository;
                int distance = indexOf_b - d;

                switch (last)
                {
                    case CompareOp.Eq:
                        distance = (indexOf_b == d ? 0 : -1);
                        break;
                    case CompareOp.Lt:
                        distance = indexOf_b - d - 1;
                        break;
                    case CompareOp.Le:
                        distance = indexOf_b - d;
                        break;
                    case CompareOp.Gt:
                        distance = d - indexOf_b - 1;
                        break;
                    case CompareOp.Ge:
                        distance = d - indexOf_b;
                        break;
                    default:
                        distance = indexOf_b != d ? 0 : -1;
                        break;
                }

                if (distance >= 0)
                {
                    // The comparison is strict, so on ties the earlier point wins and a point wins
                    // over its own child grid.
                    if ((distance < dir) || (dir < 0))
                    {
                        dir = distance;
                        index = lineRes;
                    }
                }

                if (lineRes._ClassRepository != null)
                {
                    var indexes = lineRes._ClassRepository.ConcatAdvisor(last, indexOf_b, out distance);
                    if (distance >= 0)
                    {
                        if ((distance < dir) || (dir < 0))
                        {
                            dir = distance;
                            index = indexes;
                        }
                    }
                }
            }

            return index;
        }

        /// <summary>
        /// Decides whether the point at next_first is a candidate and which side its child grid
        /// should span. Its right neighbour is always read, and its left one too unless signed
        /// scalar mode is on.
        /// </summary>
        private bool ManageAdvisor(int next_first, out QueueRepository map, out ClientIssuerConsumer temp)
        {
            bool result = false;

            map = PublishAdvisor(next_first);
            double d = map._RefRepository;
            double b = PublishAdvisor(next_first + 1)._RefRepository;

            // Signed scalar mode: a candidate is a strict sign change between this point and the
            // next, so the child spans only that interval.
            if (candidateRepository && (m_CreatorRepository.Length == 1))
            {
                temp = ClientIssuerConsumer.Righthand;
                result = ((d > 0) ^ (b > 0));
            }
            else
            {
                temp = ClientIssuerConsumer.Both;
                double a = PublishAdvisor(next_first - 1)._RefRepository;

                // Bits record a<d (1), d<b (2) and b<a (4). Example: a=3, d=1, b=2 gives 2+4=6, so
                // d is a local minimum and a candidate. Cases 3 and 4 are monotone runs; 0 (all
                // equal) and 7 (impossible) throw.
                if (m_CreatorRepository.Length == 1)
                {
                    int select = 0;
                    if (a < d)
                        select += 1;

                    if (d < b)
                        select += 2;

                    if (b < a)
                        select += 4;

                    switch (select)
                    {
                        case 0:
                            DestroyAdvisor();
                            break;
                        case 1:
                            result = true;
                            break;
                        case 2:
                            result = true;
                            break;
                        case 3:
                            result = false;
                            break;
                        case 4:
                            result = false;
                            break;
                        case 5:
                            result = true;
                            break;
                        case 6:
                            result = true;
                            break;
                        default:
                            DestroyAdvisor();
                            break;
                    }
                    // A sign change across the triple is also a candidate, with the side chosen
                    // where it occurs. Example: a=-2, d=-1, b=1 gives Righthand.
                    if ((!result) && (((a < 0) ^ (b < 0))))
                    {
                        result = true;
                        if (a < 0)
                        {
                            if (d < 0)
                                temp = ClientIssuerConsumer.Righthand;
                            else
                                temp = ClientIssuerConsumer.Lefthand;
                        }
                        else
                        {
                            if (d >= 0)
                                temp = ClientIssuerConsumer.Righthand;
                            else
                                temp = ClientIssuerConsumer.Lefthand;
                        }

                        // A left-side bracket counts only at index 1, the first point this scan
                        // visits in this mode.
                        if (temp == ClientIssuerConsumer.Lefthand)
                            result = (next_first == 1);
                    }
                }
                else
                {
                    // With a multi-entry target the residuals are non-negative distances, so only
                    // a strict local minimum qualifies.
                    result = ((d < a) && (d < b));
                }
            }
            return result;
        }

        /// <summary>
        /// Writes one evaluation into the point being sampled and moves the cursor on. In phase 2
        /// it is forwarded to the active child grid. instance must not be longer than the target.
        /// </summary>
        public void QueryAdvisor(double[] instance, int visitor_max = 0)
        {
            if (m_FieldRepository == 1)
            {
                double res;
                QueueRepository calc;
                if (_ContainerRepository)
                    calc = PublishAdvisor(0);
                else
                    calc = PublishAdvisor(globalRepository);

                // Scalar residual is signed: output 3 against target 5 gives -2.
                if (instance.Length == 1)
                {
                    calc.m_ProcessRepository[0] = instance[0];
                    res = instance[0] - m_CreatorRepository[0];
                }
                else
                {
                    for (int a = 0; a < instance.Length; a++)
                        calc.m_ProcessRepository[a] = instance[a];

                    res = 0.0;

                    double temp;
                    for (int a = 0; a < instance.Length; a++)
                    {
                        temp = (instance[a] - m_CreatorRepository[a]);
                        res = res + temp * temp;
                    }
                    // Euclidean distance: output (1,2) against target (4,6) gives sqrt(9+16) = 5.
                    res = Math.Sqrt(res);
                }
                calc._RefRepository = res;
                calc._TagRepository = visitor_max;
                globalRepository++;
            }
            else if (m_FieldRepository == 2)
                _ObjectRepository.QueryAdvisor(instance, visitor_max);
        }
        /// <summary>
        /// Sets the phase for this grid and every child. The cursor starts at 1 when ManageAdvisor
        /// will read the point before it, otherwise at 0.
        /// </summary>
        protected void PrepareAdvisor(int def, bool isselection = false)
        {
            m_FieldRepository = def;
            if (def == 1 || ((candidateRepository) && (m_CreatorRepository.Length == 1)))
                globalRepository = 0;
            else
                globalRepository = 1;


            for (int a = 0; a < productRepository.Count; a++)
            {
                QueueRepository b = PublishAdvisor(a);
                if (b._ClassRepository != null)
                    b._ClassRepository.PrepareAdvisor(def);
            }
        }

        /// <summary>
        /// Extends the grid one step right when the last residual is still shrinking in magnitude
        /// (same sign in signed mode), or always when a right parent neighbour is waiting. A copied
        /// neighbour needs no evaluation, so the cursor skips it and the check repeats. True means
        /// the new point needs evaluating.
        /// </summary>
        private bool CloneAdvisor()
        {
            bool res = false;
            int c = productRepository.Count - 1;
            // Needs at least two points, which holds whenever the grid was built with one or more
            // intervals.
            double b = PublishAdvisor(c - 1)._RefRepository;
            double a = PublishAdvisor(c)._RefRepository;
            bool result;
            if (candidateRepository && (m_CreatorRepository.Length == 1))
                result = ((_ModelRepository != null) || ((b < 0) ^ (a > 0) && (Math.Abs(a) < Math.Abs(b))));
            else
                result = Math.Abs(a) < Math.Abs(b);

            if (result)
            {
                res = true;
                QueueRepository e = new QueueRepository();
                e.facadeRepository = PublishAdvisor(c).facadeRepository + _ProccesorRepository;
                SerializerWrapperMap.MoveException<double>(ref e.m_ProcessRepository, m_CreatorRepository.Length);

                productRepository.Add(e);
                if (_ModelRepository != null)
                {
                    e.facadeRepository = _ModelRepository.facadeRepository;
                    for (c = 0; c < e.m_ProcessRepository.Length; c++)
                        e.m_ProcessRepository[c] = _ModelRepository.m_ProcessRepository[c];
                    e._RefRepository = _ModelRepository._RefRepository;
                    e._TagRepository = _ModelRepository._TagRepository;
                    _ModelRepository = null;
                    globalRepository++;
                    res = CloneAdvisor();
                }
            }
            return res;
        }
        /// <summary>
        /// Mirror of CloneAdvisor for the left end: it inserts at index 0 and copies the left
        /// parent neighbour if there is one. With no neighbour, the flag routes the next evaluation
        /// to the new point 0.
        /// </summary>
        private bool CountAdvisor()
        {
            bool res = false;
            double left_res = PublishAdvisor(0)._RefRepository;
            double right_res = PublishAdvisor(1)._RefRepository;
            bool result;
            if (candidateRepository && (m_CreatorRepository.Length == 1))
                result = ((attributeRepository != null) || ((left_res < 0) ^ (right_res > 0) && (Math.Abs(left_res) < Math.Abs(right_res))));
            else
                result = Math.Abs(left_res) < Math.Abs(right_res);
            if (result)
            {
                res = true;
                QueueRepository new_res = new QueueRepository();
                new_res.facadeRepository = PublishAdvisor(0).facadeRepository - _ProccesorRepository;
                SerializerWrapperMap.MoveException<double>(ref new_res.m_ProcessRepository, m_CreatorRepository.Length);

                productRepository.Insert(0, new_res);

                // After the insert every old point has moved up one index; the cursor already
                // equals the old count, so it is not changed here.
                if (attributeRepository != null)
                {
                    new_res.facadeRepository = attributeRepository.facadeRepository;
                    for (int a = 0; a < new_res.m_ProcessRepository.Length; a++)
                        new_res.m_ProcessRepository[a] = attributeRepository.m_ProcessRepository[a];
                    new_res._RefRepository = attributeRepository._RefRepository;
                    new_res._TagRepository = attributeRepository._TagRepository;
                    attributeRepository = null;
                    globalRepository++;
                    res = CountAdvisor();
                }
                else
                    _ContainerRepository = true;
            }
            return res;
        }
    }
}
