/*
 * Caches two string lists, one for the EnglishIp measure system and one for any other, under a
 * shared key of four doubles. Storing with a different key clears both sides first, so both cached
 * lists always belong to the same key.
 */
using System.Collections.Generic;
using SelneRo.States;
using SelneRo.Maps;
using SelneRo.Select.General;


namespace SelneRo.Roles
{
    public class StatusAttrRole
    {
        private List<string> _RulesRepository;
        private List<string> _RegistryRepository;

        /// <summary>
        /// Per-side flags telling whether that list was stored for the current key, so an empty
        /// list can still be a valid hit.
        /// </summary>
        private bool m_ConnectionRepository;
        private bool _ParameterRepository;

        private double _RoleRepository;
        private double m_ConfigurationRepository;
        private double m_WorkerRepository;
        private double _MessageRepository;
        private void AssetAdvisor(double reference, double pred, double helper, double reference2)
        {
            // Exact double comparison: a NaN anywhere in the key never matches, so every store
            // clears and every lookup misses.
            if ((reference != _RoleRepository) || (pred != m_ConfigurationRepository) ||
                (helper != m_WorkerRepository) || (reference2 != _MessageRepository))
            {
                _RulesRepository.Clear();
                _RegistryRepository.Clear();

                m_ConnectionRepository = false;
                _ParameterRepository = false;

                _RoleRepository = reference;
                m_ConfigurationRepository = pred;
                m_WorkerRepository = helper;
                _MessageRepository = reference2;
            }
        }

        /// <summary>
        /// Copies contents, so the caller's list and the cached one stay independent.
        /// </summary>
        private void SetAdvisor(List<string> config, List<string> counter)
        {
            counter.Clear();
            counter.AddRange(config);
        }

        /// <summary>
        /// Stores setup under the given key for the EnglishIp side or for the other side; the other
        /// side's entry survives only if the key is unchanged.
        /// </summary>
        public void ForgotAdvisor(List<string> setup, Measure.System connection, double third, double col2 = 0, double map3 = 0, double v4 = 0)
        {
            AssetAdvisor(third, col2, map3, v4);
            if (connection == Measure.System.EnglishIp)
            {
                SetAdvisor(setup, _RulesRepository);
                m_ConnectionRepository = true;
            }
            else
            {
                SetAdvisor(setup, _RegistryRepository);
                _ParameterRepository = true;
            }
        }

        /// <summary>
        /// Copies the cached list for that side into setup and returns true only when all four key
        /// parts match exactly and that side was stored. Example: store EnglishIp under (2,0,0,0),
        /// then the other side under the same key, and both stay available; storing under (3,0,0,0)
        /// drops both.
        /// </summary>
        public bool DisableAdvisor(List<string> setup, Measure.System attr, double tag, double param2 = 0, double counter3 = 0, double item4 = 0)
        {
            if ((tag == _RoleRepository) && (param2 == m_ConfigurationRepository) && (counter3 == m_WorkerRepository) && (item4 == _MessageRepository))
            {
                if (attr == Measure.System.EnglishIp)
                {
                    if (m_ConnectionRepository)
                    {
                        SetAdvisor(_RulesRepository, setup);
                        return true;
                    }
                }
                else
                {
                    if (_ParameterRepository)
                    {
                        SetAdvisor(_RegistryRepository, setup);
                        return true;
                    }
                }
            }
            return false;
        }

        public StatusAttrRole()
        {
            MockSerializerStatus.LoginTests();
            _RulesRepository = new List<string>();
            _RegistryRepository = new List<string>();
        }
    }
}
