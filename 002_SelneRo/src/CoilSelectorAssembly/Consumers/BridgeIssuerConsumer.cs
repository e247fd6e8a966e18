using System;
using System.Xml;
using System.Reflection;
using SelneRo.Structs;
using SelneRo.Managers;
using SelneRo.Serialization;
using CoilSelectorAssembly.Messages;
using CoilSelectorAssembly.Configurations;
using PelmeBex.Select.General;

namespace CoilSelectorAssembly.Consumers
{
    /// <summary>
    /// Builds objects from XML, setting their properties by element name.
    /// </summary>
    public class BridgeIssuerConsumer
        {
        public BridgeIssuerConsumer()
            {
            SelneRo.States.MockSerializerStatus.LoginTests();
            }

        /// <summary>
        /// Takes an XmlReader positioned at the start of an object's xml and
        /// returns an object populated from the data in the xml. The type is
        /// found by the name of the root element in the calling assembly.
        /// </summary>
        public static object TestSpecification(XmlReader key)
            {
            return ComputeSpecification (key, 
                Assembly.GetCallingAssembly(), null, null);
            }

        /// <summary>
        /// This method is the same as before except takes two extra arguments,
        /// which state the type of object to create.
        /// </summary>
        /// <param name="config">XmlReader containing the xml to be parsed into an object.</param>
        /// <param name="map">Name of the root element which uniquely identifies the type of the object to be created.</param>
        /// <param name="filter">Type of the object to be created.</param>
        /// <returns></returns>
		public static object SortSpecification (XmlReader config, string map, Type filter) 
            {
            return ComputeSpecification (config, Assembly.GetCallingAssembly(), map, filter);
            }
            
		private static object ComputeSpecification (XmlReader config, Assembly col, string consumer, Type pol2)
            {
            // A root name without a type cannot be resolved, so it is rejected up front.
            if (pol2 == null && !StrLib.IsBlank(consumer)) 
                throw new GetterExceptionStruct( 1027 );

            object typ = null;
            Type o = pol2;

            while (!config.EOF)
                {
                 switch (config.NodeType)
                    {
                    case XmlNodeType.Element:
                        {
                        // The first element creates the object; every later element at this level
                        // is taken as one of its properties.
                        if (typ == null)
                            {
                            bool empt2 = config.IsEmptyElement;

                            VisitSpecification (config, col, consumer, pol2, ref o, out typ);
                                    
                            // An empty root element has no closing tag, so the new object is
                            // returned at once with default properties.
                            if (empt2)
                                return typ;
                            }
                        else
                            {
                            VerifySpecification(config, typ, o);
                            }
                        }
                        break;
                    case XmlNodeType.EndElement:
                        {
                        // The closing tag must match the expected root name, or the type name when
                        // none was given.
                        string typeName2 = StrLib.IsBlank(consumer) ? o.Name : consumer;
                        // if a closing element is met we should exit
                        if (config.Name != typeName2)
                            throw new GetterExceptionStruct( 1026, 
                                config.Name + ImporterMessageConfig.InvokeGlobal(19738) + typeName2);
                        
                        // The reader is moved past the closing tag, so the caller continues with
                        // the next node.
                        config.Read();
                        return typ;
                        }
                    default:
                        {
                        config.Read();
                        break;
                        }
                    }
                }
            
            // Reaching the end of input before the closing tag means the XML was truncated.
            throw new GetterExceptionStruct (1026, o.Name);
            }

        private static void VisitSpecification(XmlReader def, Assembly attr, string consumer2, Type selection2,
            ref Type instance3, out object var14)
            {
            if (selection2 == null) 
                instance3 = InitSpecification (def.Name, attr);
            else
                {
                if (def.Name != consumer2 && ! StrLib.IsBlank(consumer2))
                    throw new GetterExceptionStruct( 1025, 
                        def.Name + ImporterMessageConfig.InvokeGlobal(19738) + consumer2 );
                // With a type and no root name, the element must be named exactly as the type.
                if (def.Name != instance3.Name && StrLib.IsBlank(consumer2))
                    throw new GetterExceptionStruct( 1025, 
                        def.Name + ImporterMessageConfig.InvokeGlobal(19738) + instance3.Name);
                }

            // Create the object
            var14 = Activator.CreateInstance (instance3);
            def.Read();
            }

        private static Type InitSpecification(string instance, Assembly token)
            { 
            Type result = null;

                // Get the type with the given typeName
            foreach (Type t1 in token.GetTypes())
                {
                if (t1.Name == instance)
                    {
                    result = t1;
                    break;
                    }
                }

            if (result == null)
                throw new GetterExceptionStruct ( 1025, instance );

            return result;
            }

        private static void VerifySpecification(XmlReader task, object col, Type filter)
            {
            bool handled = false;
            PropertyInfo nodeProperty = filter.GetProperty (task.Name);
            if (nodeProperty != null && 
                ProcessSpecification.VisitInterpreter(nodeProperty.PropertyType))
                {
                string value = task.ReadElementContentAsString ();

                // An empty element leaves the property at its default and is still counted as
                // handled.
                if (value != "")
                    {
                    object val2 = ProcessSpecification.VerifyInterpreter (value, nodeProperty.PropertyType);
                    filter.InvokeMember (nodeProperty.Name,
                        BindingFlags.SetProperty,
                        null,
                        col,
                        new object[] {val2});
                    }
		            
                handled = true;
                }

            // Elements that match no simple property can be claimed by the object itself; anything
            // left unhandled is an error.
            if (! handled && col is AlgoException)
                handled = ((AlgoException) col).XmlReadExtraElement (task);
                
            if (! handled)
                throw new GetterExceptionStruct( 1025, task.Name);
            }
        }
    }
