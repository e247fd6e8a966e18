/*
 * One grid point of a ReponseTaskMock: its argument, evaluated values, residual against the
 * target, caller's tag, and an optional child grid that refines around it.
 */
using SelneRo.Maps;
using SelneRo.States;

namespace SelneRo.Database
{
    public class QueueRepository
    {
        public double facadeRepository;
        public double[] m_ProcessRepository;
        public int _TagRepository;

        public double _RefRepository;

        public CoilSelectorAssembly.Mocks.ReponseTaskMock _ClassRepository;

        public QueueRepository()
        {
            MockSerializerStatus.LoginTests();
        }
    }
}
