using System;
using System.Reflection;
using System.Collections;
using System.Xml;
using SelneRo.Structs;
using SelneRo.Managers;
using SelneRo.Serialization;
using CoilSelectorAssembly.Exceptions;
using CoilSelectorAssembly.Configurations;
using PelmeBex.Select.General;

namespace SelneRo.Wrappers
    {
    /// <summary>
    /// Writes objects as XML using their public properties.
    /// </summary>
    public class ResolverAttr
        {
        public ResolverAttr()
            {
            SelneRo.States.MockSerializerStatus.LoginTests();
            }

        #region Private

        private static bool UpdateSpecification(Type key, PropertyInfo map)
            {
            // Collection types skip one named property so their collection plumbing is not written
            // as data.
            if (key.IsSubclassOf(typeof(CollectionBase)) && 
                map.Name == ImporterMessageConfig.InvokeGlobal (56610))
                return false;

            return true;
            }
        #endregion 

        #region Internal


        /// <summary>
        /// Prints an object as xml with given writer and given in memory value.
        /// Uses the type name as the root element.
        /// </summary>
        public static void RestartSpecification (object init, XmlWriter caller, StateOrderException temp)
            {
            ResolverAttr.PrintSpecification (init, caller, temp, false);
            }

        /// <summary>
        /// Prints an object as xml with given writer. Uses the type name as the root element; each property is printed as an element.
        /// </summary>
        /// <param name="first">Instance of an object to be printed as xml.</param>
        /// <param name="selection">Xml Writer used for writing data</param>
        /// <param name="containsresult2">Whether read-only properties are printed too.</param>
        public static void PrintSpecification (object first, 
            XmlWriter selection, StateOrderException field, bool containsresult2)
        {
            ReflectSpecification (first, selection, field, containsresult2, null);
        }


        /// <summary>
        /// Prints an object as xml with given writer. Uses the supplied root element or the type name as the root element if no root element is specified. Properties with simple values are printed as elements; other properties are printed recursively.
        /// </summary>
        /// <param name="reference">Instance of an object to be printed as xml.</param>
        /// <param name="cfg">Xml Writer used for writing data</param>
        public static void ReflectSpecification (object reference, XmlWriter cfg, 
            StateOrderException control, bool iscounter2, string reference3)
        {
            Type element = reference.GetType();

            // An empty or missing root name falls back to the type name, so nested calls pass the
            // property name instead.
            if (StrLib.IsBlank(reference3))
                reference3 = element.Name;

            cfg.WriteStartElement(reference3 );

            foreach (PropertyInfo prop in element.GetProperties())
            {
                // Write-only properties are never printed; read-only ones are printed only when
                // the flag asks for them.
                if (prop.GetGetMethod()  == (System.Reflection.MethodInfo) null)
                    continue;

                if (! iscounter2 && prop.GetSetMethod() == (System.Reflection.MethodInfo) null)
                    continue;

                if (! UpdateSpecification (element, prop))
                    continue;

                object ov = element.InvokeMember (prop.Name,  
                    System.Reflection.BindingFlags.GetProperty, 
                    null, reference, null);

                string ss;
                // Values that have no simple string form are written recursively as a nested
                // element named after the property.
                if (! ProcessSpecification.ForgotInitializer(ov, out ss))
                    {
                    ReflectSpecification (ov, cfg, control, iscounter2, prop.Name );
                    continue;
                    }

                cfg.WriteElementString (prop.Name, ss);
            }

            // Extra elements are written last, just before the root closes.
            if (reference is TokenExceptionWrapper)
                ((TokenExceptionWrapper) reference).XmlWriteExtraElements (cfg, control);

            cfg.WriteEndElement();
            }
        #endregion
        }
    }
