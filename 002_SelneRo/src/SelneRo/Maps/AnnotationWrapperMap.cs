/*
 * Subclass of InterceptorTokenConfig that adds only two constructors; each hands its arguments to
 * the matching base constructor, then calls MockSerializerStatus.LoginTests.
 */
using System;
using CoilSelectorAssembly.Configurations;
using SelneRo.States;
using SelneRo.Maps;

namespace SelneRo.Maps
{
    public class AnnotationWrapperMap : InterceptorTokenConfig
    {
        public AnnotationWrapperMap(string spec) : base(spec)
        {
            MockSerializerStatus.LoginTests();
        }

        public AnnotationWrapperMap(string def, Exception connection) : base(def, connection)
        {
            MockSerializerStatus.LoginTests();
        }
    }
}
