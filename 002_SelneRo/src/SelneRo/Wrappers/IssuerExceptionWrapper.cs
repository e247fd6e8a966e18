/*
 * An abstract base for product branding and file settings, with one process-wide registered
 * instance. OrderInfo registers the instance once, and a second registration throws. FindInfo
 * returns the registered instance and throws if none was registered, so registration must come
 * before any lookup. Subclasses supply names, links, contacts and file extensions through abstract
 * getters. The public members forward to these getters or to a few virtual defaults, and also hold
 * two stored strings and an override flag.
 */
using System;

namespace SelneRo.Wrappers
{
    public abstract class IssuerExceptionWrapper
    {
        /// <summary>
        /// This is the registered instance; it stays null until StartOrder stores one.
        /// </summary>
        private static IssuerExceptionWrapper _ConsumerException;

        public static IssuerExceptionWrapper FindInfo()
        {
            return ListOrder();
        }

        /// <summary>
        /// Throws instead of returning null, so callers of FindInfo never receive null.
        /// </summary>
        private static IssuerExceptionWrapper ListOrder()
        {
            if (_ConsumerException == null)
                throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(114794));
            else
                return _ConsumerException;
        }

        public static void OrderInfo(IssuerExceptionWrapper def)
        {
            StartOrder(def);
        }

        /// <summary>
        /// A second registration is rejected. Passing null leaves the field null, so FindInfo still
        /// throws and a later call can still register.
        /// </summary>
        private static void StartOrder(IssuerExceptionWrapper asset)
        {
            if (_ConsumerException != null)
                throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(114862));
            _ConsumerException = asset;
        }

        protected abstract string GetFileExt();

        protected abstract string GetManufacturerName();

        protected abstract string GetManufacturerUrl();

        protected abstract string GetOrderEmail();

        protected abstract string GetOrderFax();

        protected abstract string GetOrderMailingAddress();

        public abstract string GetProductTradeName(int setup);

        protected abstract string GetRegPath();

        protected abstract string GetUpdateInfoUrl();

        /// <summary>
        /// Brand-name override is off unless a subclass returns true.
        /// </summary>
        protected virtual bool GetAllowBrandNameOverride()
        {
            return false;
        }

        /// <summary>
        /// Logo override is on unless a subclass returns false.
        /// </summary>
        protected virtual bool GetAllowLogoOverride()
        {
            return true;
        }
        /// <summary>
        /// The filter is the file description followed by the file extension twice, with a fixed
        /// separator before each extension. It uses the virtual GetFileDescription and the abstract
        /// GetFileExt.
        /// </summary>
        protected virtual string GetBasicFileFilter()
        {
            return MapOrder()
                    + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(114938) + InterruptOrder()
                    + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(114948) + InterruptOrder();
        }

        protected virtual string GetFileDescription()
        {
            return CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(114742);
        }

        /// <summary>
        /// Open and save filters both default to the same basic filter; a subclass may override
        /// either one separately.
        /// </summary>
        protected virtual string GetOpenFilter()
        {
            return GetBasicFileFilter();
        }

        protected virtual string GetOrderPhone()
        {
            return "";
        }

        protected virtual string GetPrintLogoResName()
        {
            return CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(114762);
        }

        protected virtual string GetPrintLogoResNameSuffix()
        {
            return "";
        }

        protected virtual string GetSaveFilter()
        {
            return GetBasicFileFilter();
        }

        /// <summary>
        /// The override flag selects the name. When the flag is false, the manufacturer name is
        /// returned. When it is true, the stored string is returned, which is null if ExcludeOrder
        /// has never been called.
        /// </summary>
        private string DeleteOrder()
        {
            if (!NewInfo())
                return DefineOrder();
            else
                return GetOrder();
        }

        /// <summary>
        /// For example, if GetProductTradeName(2) returns "X", the result is "X" followed by the
        /// fixed suffix.
        /// </summary>
        public virtual string GetMutex(int instance)
        {
            return GetProductTradeName(instance) + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(114958);
        }
        /// <summary>
        /// Reports the subclass's permission only. ResetInfo sets the override flag without
        /// consulting this value.
        /// </summary>
        public bool FillOrder()
        {
            return GetAllowBrandNameOverride();
        }
        public bool ConnectOrder()
        {
            return GetAllowLogoOverride();
        }
        public string GetOrder()
        {
            return _StubException;
        }
        public void ExcludeOrder(string i)
        {
            _StubException = i;
        }
        /// <summary>
        /// Returns the string last stored by StopOrder, or null if nothing has been stored; no
        /// other member of this class reads it.
        /// </summary>
        public string SelectOrder()
        {
            return _DispatcherException;
        }
        public void StopOrder(string param)
        {
            _DispatcherException = param;
        }
        public string MapOrder()
        {
            return GetFileDescription();
        }
        public string InterruptOrder()
        {
            return GetFileExt();
        }
        public string DefineOrder()
        {
            return GetManufacturerName();
        }

        public string LogoutOrder()
        {
            return DeleteOrder();
        }

        public string RestartOrder()
        {
            return GetManufacturerUrl();
        }

        public string ReflectOrder()
        {
            return GetOpenFilter();
        }

        public string SortOrder()
        {
            return GetOrderEmail();
        }

        public string VisitOrder()
        {
            return GetOrderFax();
        }

        public string VerifyOrder()
        {
            return GetOrderMailingAddress();
        }

        public string RevertOrder()
        {
            return GetOrderPhone();
        }

        public bool NewInfo()
        {
            return m_PredicateException;
        }
        /// <summary>
        /// Sets the flag that LogoutOrder uses to choose between the stored name and the
        /// manufacturer name.
        /// </summary>
        public void ResetInfo(bool overridefirst)
        {
           m_PredicateException = overridefirst;
        }

        public string ResolveInfo()
        {
            return GetPrintLogoResName();
        }

        public string RunInfo()
        {
            return GetPrintLogoResNameSuffix();
        }

        public string SetInfo()
        {
            return GetRegPath();
        }

        public string DisableInfo()
        {
            return GetSaveFilter();
        }

        public string WriteInfo()
        {
            return GetUpdateInfoUrl();
        }
        /// <summary>
        /// This is the stored name that LogoutOrder returns while the override flag is set.
        /// </summary>
        private string _StubException;
        private bool m_PredicateException;
        private string _DispatcherException;
    }
}
