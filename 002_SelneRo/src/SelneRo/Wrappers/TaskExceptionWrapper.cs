using System.Collections.Generic;

using SelneRo;
using SelneRo.Select.Values;

namespace SelneRo.Wrappers
{
    internal partial class TaskExceptionWrapper
    {
        /// <summary>
        /// These fields are static, so every instance shares one set of tables; until assigned, the
        /// arrays and dictionaries hold null, the bool false and the int zero.
        /// </summary>
        private static bool propertyRepository;

        private static int getterRepository;

        private static double[] _VisitorRepository;

        private static Dictionary<VI, TaskExceptionWrapper.TokenType> indexerRepository;

        private static Dictionary<VI, double[]> m_ResolverRepository;

        private static Dictionary<int, double[]> m_DecoratorRepository;

        private static Dictionary<VI, double[]> m_TestsRepository;

        private static Dictionary<VI, double[]> requestRepository;

        private static double[] m_MerchantRepository;
    }
}
