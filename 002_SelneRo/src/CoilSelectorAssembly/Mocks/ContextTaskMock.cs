using System;
using System.Xml;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using CoilSelectorAssembly.Exceptions;
using CoilSelectorAssembly.Configurations;
using SelneRo.Structs;
using SelneRo.Filters;
using SelneRo.Identifiers;
using SelneRo.Managers;
using SelneRo.Select.General;
using SelneRo.Listeners;
using SelneRo.States;

namespace CoilSelectorAssembly.Mocks
{
    public abstract class ContextTaskMock : ICloneable, IPersistent
    {
        /// <summary>
        /// Shared across all subclasses. Each constructor call takes the next value, so a clone
        /// also gets a new order.
        /// </summary>
        private static int _Policy = 0; // For ordering instantiation
        /// <summary>
        /// Maps a cross-reference ID read from xml to its instance. A duplicate ID replaces the
        /// earlier entry.
        /// </summary>
        private static Hashtable m_Task = new Hashtable(); // Current registry for loading cross-references
        private int _Order; // Order of instantiation for cross-referenced object.
        private static Hashtable m_Info = new Hashtable();  // Registry of supported types by persistent tag.
        private static ArrayList _Reg = new ArrayList(); // Collection of registered cross-references

        // Assign the value of first to this. Since this function is used in instantiating
        // objects from examples, it must perform a deep copy.
        public abstract void Assign(ContextTaskMock first);

        // If true, each instance of this type will be assigned a unique ID and can be the target
        // of cross-references in xml containers.
        protected virtual bool AcceptsRef() { return false; }

        // If true, do not write this instance in an xml fixture container.
        protected virtual bool ExcludeFromWrite() { return false; }

        // Return the name attribute that appears in the visitor association that
        // decorates the concrete type of this method.
        public string PersistentTag()
        {
            return ContextTaskMock.MapWatcher(this.GetType());
        }

        // Return the name of the visitor invocation that decorates the given type.
        public static string MapWatcher(Type v)
        {
            foreach (Attribute attrs in v.GetCustomAttributes(false))
            {
                VisitorInvocation ctag = attrs as VisitorInvocation;
                if (ctag != null)
                {

                    // Only the first matching attribute is used.
                    return ctag.Name;
                }
            }
            // Every persisted type must carry a VisitorInvocation, otherwise it has no tag.
            throw new GetterExceptionStruct(1014, v.ToString());
        }

        public ContextTaskMock()
        {
            MockSerializerStatus.LoginTests();
            // This value becomes the object's cross-reference ID when it is written.
            _Order = _Policy++;
        }

        static ContextTaskMock()
        {
            MockSerializerStatus.LoginTests();
            // Registers every persisted type that an item is created or loaded as, so that tags
            // from a caller or from a saved file find their class.
            foreach (Type type in new Type[] {
                typeof(Consumers.InterpreterIssuerConsumer), typeof(AdapterAttr), typeof(SelneRo.Serialization.TestsException),
                typeof(PrinterID), typeof(Messages.DecoratorValue), typeof(ExpressionTest),
                typeof(SelneRo.Serialization.ConfigMappingSerializer), typeof(SelneRo.Roles.UtilsAttrRole), typeof(Consumers.WatcherSpecification),
                typeof(DescriptorInvocation), typeof(Rules.AlgoTest) })
            {
                CheckWatcher(type);
            }
        }

        // Link a task ID to a visitor (due to an xml cross-reference). It is resolved
        // when InterruptWatcher() is called.
        public static void InvokeWatcher(int value, TestsSpecificationManager reg)
        {
            // Only queued here. The target may not be loaded yet, so resolution waits until the
            // whole container has been read.
            _Reg.Add(new object[] { value, reg });
        }

        // Make a deep copy of the current state of this object.
        public object Clone()
        {
            // The concrete type needs a public parameterless constructor, or CreateInstance
            // throws.
            ContextTaskMock r = (ContextTaskMock)Activator.CreateInstance(this.GetType());
            r.Assign(this);
            return r;
        }

        // Complete cross-references after all objects in an xml fixture container
        // are instantiated.
        public static void InterruptWatcher()
        {
            foreach (object[] ah in _Reg)
            {
                int value = (int)ah[0]; // The referenced object's ID
                TestsSpecificationManager tpform = (TestsSpecificationManager)ah[1];
                // Find the refered object from its ID
                ContextTaskMock tf = (ContextTaskMock)m_Task[value];
                // The ID was never registered by XmlReadValues, so the reference cannot be
                // resolved.
                if (tf == null)
                {
                    m_Task.Clear();
                    _Reg.Clear();
                    throw new GetterExceptionStruct(1013, value.ToString());
                }
                // Link the refered object to the current visitor.
                tpform.SetPersistentReference(tf);
            }
            // Both registries are emptied so the IDs from one container do not resolve references
            // in the next.
            m_Task.Clear();
            _Reg.Clear();
        }

        // Return the CLR types of all registered supported classes that inherit from the
        // parameter value.
        public static Type[] MoveWatcher(Type value)
        {
            ArrayList ah = new ArrayList();
            // Check registered classes for subclasses of the param(value)
            foreach (Type s in m_Info.Values)
            {
                // IsSubclassOf excludes the type itself, so passing a registered type does not
                // return it.
                if (s.IsSubclassOf(value))
                {
                    ah.Add(s);
                }
            }
            Type[] r = new Type[ah.Count];
            ah.CopyTo(r);
            return r;
        }

        // Return the CLR type registered under the tag i.
        public static Type DefineWatcher(string i)
        {
            // Returns null for a tag that was never registered.
            return (Type)m_Info[i];
        }

        // Register a class by adding it to the m_Info hash by its persistent tag.
        // The key provides a mechanism to look up a CLR type by its epb_type value when it is read.
        public static void CheckWatcher(Type def)
        {
            // Registering a second type with the same tag replaces the first.
            m_Info[MapWatcher(def)] = def;
        }

        // Load the derived class instance values from an xml container when it is
        // being instantiated.
        public virtual void XmlReadValues(XmlNode workingCaller, int indexOf_caller)
        {
            if (AcceptsRef()) // if I take a refid, check for one:
            {
                XmlNode fi = workingCaller.SelectSingleNode('@' + ImporterMessageConfig.InvokeGlobal(570));
                if (fi != null)
                {
                    // Registers this instance before cross-references are resolved. Subclasses
                    // that override this must call the base to stay referenceable.
                    m_Task[ProcessSpecification.NewInitializer(fi.InnerText)] = this;
                }
            }
        }

        // Write this object as an xml element, using the visitor parameter from the xml container being written.
        public void LogoutWatcher(XmlWriter worker, StateOrderException visitor)
        {
            // Do not write this class if this condition is met.
            if (ExcludeFromWrite())
            {
                // An excluded object writes nothing, not even an empty element.
                return;
            }
            // The epb_type string must not be empty. This class must be decorated with a visitor assoc.
            if (this.PersistentTag() == "")
            {
                // An empty tag cannot be an element name.
                throw new GetterExceptionStruct(1014, this.GetType().ToString());
            }
            // Write the persistent tag as the opening element
            worker.WriteStartElement(this.PersistentTag());
            // Write any element attributes
            this.XmlWriteAttributes(worker, visitor);
            // Write the child elements and closing tag
            this.XmlWriteValues(worker, visitor);
            worker.WriteEndElement();
        }

        // If this object has xml element attributes, write them with the xml writer.
        public virtual void XmlWriteAttributes(XmlWriter config, StateOrderException second)
        {
            // Save my id for cross-referencing
            if (AcceptsRef())
            {
                // Attributes must be written before any child element, which is why XmlWriteValues
                // runs afterwards.
                config.WriteAttributeString(ImporterMessageConfig.InvokeGlobal(570), second.CompareOrder(this.UpdateWatcher()));
            }
        }

        // Write the child elements and closing tag of this class.
        public virtual void XmlWriteValues(XmlWriter init, StateOrderException executorException)
        {
        }

        public int UpdateWatcher()
        {
            if (!AcceptsRef())
            {
                // Only types that accept references have an ID. Callers must check AcceptsRef
                // first.
                throw new GetterExceptionStruct(1005, this.GetType().ToString());
            }
            return _Order;
        }
    }
}
