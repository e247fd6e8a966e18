/*
 * ModelPricePair holds one priced model, or an error message in its place, together with a price.
 * PricingLinkFactory.SimplePrice passes all its arguments unchanged to RecordValue.PatchException
 * and returns that call's result and out value.
 */
#pragma warning disable
using SelneRo.Select.ProductItems;
using SelneRo.States;

namespace SelneRo.Select.Welvitia
{
    public class ModelPricePair
    {
        public string ModelOrErrorMsg;
        public double Price;

        public ModelPricePair()
        {
            MockSerializerStatus.LoginTests();
            // Starts as an empty string rather than null; Price starts at zero.
            ModelOrErrorMsg = "";
        }
    }


    public class PricingLinkFactory
    {


        public static bool SimplePrice(string serverUrl, IProductItem[] coilsToPrice, string pricingEmail, string pricingPassword, ModelPricePair[] results, out string convertedJobFileXml, int timeoutInMilliSeconds = 2000, bool shallReturnConvertedJobFileXml = true)
        {
            return global::CoilSelectorAssembly.Mocks.RecordValue.PatchException(serverUrl, coilsToPrice, pricingEmail, pricingPassword, results, out convertedJobFileXml, timeoutInMilliSeconds, shallReturnConvertedJobFileXml);
        }

        public PricingLinkFactory()
        {
            MockSerializerStatus.LoginTests();
        }

    }
}
