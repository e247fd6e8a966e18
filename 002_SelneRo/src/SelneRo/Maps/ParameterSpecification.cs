/*
 * Carries two string lists shared with the row callbacks of WorkerSpecification.InvokeInterpreter:
 * entries in _ConfigurationSpecification are appended to the current output row, and those in
 * roleSpecification to the header line.
 */
#pragma warning disable
using System.Collections.Generic;
using System.Web;
using ICSharpCode.SharpZipLib.Zip;
using SelneRo.Wrappers;
using SelneRo.States;
using CoilSelectorAssembly.Messages;
using CoilSelectorAssembly.Configurations;

namespace SelneRo.Maps
{
    internal class ParameterSpecification
    {
        public List<string> roleSpecification;
        public List<string> _ConfigurationSpecification;

        public ParameterSpecification()
        {
            MockSerializerStatus.LoginTests();
            roleSpecification = new List<string>();
            _ConfigurationSpecification = new List<string>();
        }
    }


}
