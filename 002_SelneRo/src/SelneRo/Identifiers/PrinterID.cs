/*
 * Holds the data of PrinterID, a partial class that derives from
 * SelneRo.Candidates.QueueInvocationCandidate. Its members are all fields, with no methods, so no
 * control flow or call order appears here. No field has an initializer, so each one starts at its
 * type's default value until some member assigns it. Instance fields belong to each PrinterID
 * object. Static fields hold one copy that every instance shares. The protected fields can be read
 * and written by derived classes as well.
 */
using System.Collections.Generic;
using CoilSelectorAssembly.Consumers;
using CoilSelectorAssembly.Exceptions;
using SelneRo.Listeners;
using SelneRo.Select.Values;

namespace SelneRo.Identifiers
{
    public partial class PrinterID : SelneRo.Candidates.QueueInvocationCandidate
    {
        static Dictionary<GarrorixCoilNotDoneReason, string> connection;

        /// <summary>
        /// Has no access modifier, so it is private. Only PrinterID's own members can use it, and
        /// derived classes cannot, unlike the protected fields around it.
        /// </summary>
        FactoryOrderException m_Parameter;
        protected ScannerAttributeKind m_Role;
        protected SAPIErrorCodes _Configuration;
        protected ProxyIssuerConsumer worker;

        protected VI m_Message;
        protected VI reponse;
        protected VI utils;
        protected VI m_Parser;
        protected VI m_Status;
        protected VI m_Iterator;

        protected NullSettingHandling code;

        protected bool _Publisher;
        protected bool reader;
        protected bool m_Queue;
        protected bool m_Facade;
        protected bool m_Process;
        protected bool _Tag;
        protected bool @ref;
        protected bool m_Class;
        protected bool proccesor;
        protected bool definition;
        protected bool m_Val;
        protected List<PrinterID.GarrorixCoilNotDoneReason> adapter;
        protected double _Product;
        protected double _Attribute;
        protected double _Creator;
        protected double _Global;
        protected double _Serializer;
        protected double m_Annotation;
        protected double m_Field;
        protected double @object;
        protected double @base;
        protected double candidate;
        protected double _Mock;
        protected double m_Instance;
        protected double m_Account;
        protected double _Item;
        protected double strategy;
        protected double @params;
        protected double m_Composer;
        protected double m_Map;
        protected double m_Property;
        protected double m_Getter;
        protected double m_Indexer;
        protected double m_Resolver;
        protected double _Decorator;
        protected double _Tests;
        protected double _Request;
        protected double _Merchant;
        protected double m_Thread;
        protected double m_Consumer;
        protected double stub;
        protected double m_Predicate;
        protected double dispatcher;
        protected double manager;
        protected double m_Printer;
        protected double _Mapper;
        protected double writer;
        protected double prototype;
        protected double _Producer;
        protected double m_Proc;
        protected double _WatcherWrapper;
        protected double wrapperWrapper;
        protected double _FilterWrapper;
        protected double mappingWrapper;
        protected double m_ValueWrapper;
        protected double m_AttrWrapper;
        protected double exceptionWrapper;
        protected double m_InvocationWrapper;
        protected double _RepositoryWrapper;
        protected double specificationWrapper;
        protected double m_IdentifierWrapper;
        protected double tokenWrapper;
        protected double _IssuerWrapper;
        protected double _PolicyWrapper;
        protected double _TaskWrapper;
        protected double infoWrapper;
        protected double m_RegWrapper;
        protected double m_ObserverWrapper;
        protected double m_PageWrapper;
        protected double databaseWrapper;
        protected double _AdvisorWrapper;
        protected double m_InterpreterWrapper;
        protected double m_InitializerWrapper;
        protected double _ProxyWrapper;
        protected double m_BridgeWrapper;
        protected double m_PoolWrapper;
        protected double m_ImporterWrapper;
        protected double m_ClientWrapper;
        protected double _RuleWrapper;
        protected double m_ServiceWrapper;
        protected double _SetterWrapper;
        protected double m_BroadcasterWrapper;
        protected double factoryWrapper;
        protected double _ConfigWrapper;
        protected double stateWrapper;
        protected double m_DescriptorWrapper;
        protected double m_ComparatorWrapper;
        protected double _MethodWrapper;
        protected double m_ErrorWrapper;
        protected double _EventWrapper;
        protected double structWrapper;
        protected double m_AuthenticationWrapper;
        protected double _TemplateWrapper;
        protected double exporterWrapper;
        protected double customerWrapper;
        protected double expressionWrapper;
        protected double _ServerWrapper;
        protected double _RecordWrapper;
        protected double m_CallbackWrapper;
        protected double tokenizerWrapper;
        protected double _HelperWrapper;
        protected double _InterceptorWrapper;
        protected double _SchemaWrapper;
        protected double _AlgoWrapper;
        protected double m_SystemWrapper;
        protected double collectionWrapper;
        protected double m_DicWrapper;
        protected double m_ContextWrapper;
        protected double _ListenerWrapper;
        protected double m_RulesWrapper;
        protected double m_RegistryWrapper;
        protected double _ConnectionWrapper;
        protected double m_ParameterWrapper;
        protected double _RoleWrapper;
        protected double configurationWrapper;
        protected double workerWrapper;
        protected double _MessageWrapper;
        protected double m_ReponseWrapper;
        protected double m_UtilsWrapper;
        protected double parserWrapper;
        protected double statusWrapper;
        protected double m_IteratorWrapper;
        protected double _CodeWrapper;
        protected double _PublisherWrapper;
        protected double readerWrapper;
        protected double queueWrapper;
        protected double facadeWrapper;
        protected double m_ProcessWrapper;
        protected double _TagWrapper;
        protected double _RefWrapper;
        protected double m_ClassWrapper;
        protected double m_ProccesorWrapper;
        protected double _ParamWrapper;
        protected double m_DefinitionWrapper;
        protected double m_ValWrapper;
        protected double _AdapterWrapper;
        protected double m_ProductWrapper;
        protected double attributeWrapper;
        protected double _ModelWrapper;
        protected double _CreatorWrapper;
        protected double m_GlobalWrapper;
        protected double _SerializerWrapper;
        protected double m_AnnotationWrapper;
        protected double fieldWrapper;
        protected double _ObjectWrapper;
        protected double containerWrapper;
        protected double baseWrapper;
        protected double candidateWrapper;
        protected double m_SingletonWrapper;
        protected double mockWrapper;
        protected double m_InstanceWrapper;
        protected double _AccountWrapper;
        protected double _ItemWrapper;
        protected double _StrategyWrapper;
        protected double m_ParamsWrapper;
        protected double _ComposerWrapper;
        protected double _PropertyWrapper;
        protected double _GetterWrapper;
        protected double visitorWrapper;
        protected double _IndexerWrapper;
        protected double _ResolverWrapper;
        protected double m_DecoratorWrapper;
        protected double m_TestsWrapper;
        protected double _RequestWrapper;
        protected double _MerchantWrapper;
        protected double m_ThreadWrapper;
        protected double _ConsumerWrapper;
        protected double m_StubWrapper;
        protected double predicateWrapper;
        protected double m_DispatcherWrapper;
        protected double managerWrapper;
        protected double _PrinterWrapper;
        protected double m_MapperWrapper;
        protected double _WriterWrapper;
        protected double m_PrototypeWrapper;
        protected double _ProducerWrapper;
        protected double _ProcWrapper;
        protected double m_WatcherFilter;
        protected double _WrapperFilter;
        protected double filterFilter;
        protected double mappingFilter;
        protected double m_ValueFilter;
        protected double attrFilter;
        protected double exceptionFilter;
        protected double invocationFilter;
        protected double m_RepositoryFilter;
        protected double specificationFilter;
        protected double identifierFilter;
        protected double tokenFilter;
        protected double _IssuerFilter;
        protected double _PolicyFilter;
        protected double _TaskFilter;
        protected double _InfoFilter;
        protected double regFilter;
        protected double m_ObserverFilter;
        protected double _PageFilter;
        protected double _DatabaseFilter;
        protected double _AdvisorFilter;
        protected double interpreterFilter;
        protected double initializerFilter;
        protected double _ProxyFilter;
        protected double _BridgeFilter;
        protected double _PoolFilter;
        protected double m_ImporterFilter;
        protected double _ClientFilter;
        protected double ruleFilter;
        protected double serviceFilter;
        protected double m_SetterFilter;
        protected double broadcasterFilter;
        protected double _FactoryFilter;
        protected double m_ConfigFilter;
        protected double _StateFilter;
        protected double descriptorFilter;
        protected double comparatorFilter;
        protected double m_MethodFilter;
        protected double errorFilter;
        protected double eventFilter;
        protected double m_StructFilter;
        protected double _AuthenticationFilter;
        protected double _TemplateFilter;
        protected double exporterFilter;
        protected double customerFilter;
        protected double _ExpressionFilter;
        protected double m_ServerFilter;
        protected double _RecordFilter;
        protected double _CallbackFilter;
        protected double tokenizerFilter;
        protected double m_HelperFilter;
        protected double m_InterceptorFilter;
        protected double _SchemaFilter;
        protected int algoFilter;
        protected int m_SystemFilter;
        protected int collectionFilter;
        protected int _DicFilter;
        protected int contextFilter;
        protected int _ListenerFilter;
        protected int rulesFilter;
        protected int _RegistryFilter;
        protected int m_ConnectionFilter;
        protected int parameterFilter;
        protected int m_RoleFilter;
        /// <summary>
        /// A private array of doubles, so derived classes cannot reach it. It is null until
        /// allocated. Once it is created its length is fixed, so holding more values means
        /// replacing the whole array.
        /// </summary>
        double[] _ConfigurationFilter;
        protected double workerFilter;
        /// <summary>
        /// A public static flag, so any code can read or change it without a PrinterID instance.
        /// Every instance sees the same value, which is false until something sets it.
        /// </summary>
        public static bool messageFilter;
        /// <summary>
        /// Shares the same access and lifetime rules as messageFilter, but it is a separate flag.
        /// Setting one has no effect on the other.
        /// </summary>
        public static bool _ReponseFilter;
        /// <summary>
        /// An instance flag with no access modifier, so it is private. Each object has its own
        /// copy, unlike the two public static flags above it.
        /// </summary>
        bool m_UtilsFilter;
        /// <summary>
        /// A private static array, so all instances share its references. It is null until
        /// assigned, and each slot of a newly created array is null until filled.
        /// </summary>
        static AdvisorIssuerConsumer[] _ParserFilter;
        /// <summary>
        /// A private static double array, one array shared by every instance. A new array of this
        /// type has all elements set to 0.0.
        /// </summary>
        static double[] _StatusFilter;
        /// <summary>
        /// A jagged array, meaning an array of separate double arrays. Allocating the outer array
        /// leaves every inner entry null, so each row has to be created on its own before it is
        /// indexed. Rows can also differ in length.
        /// </summary>
        static double[][] m_IteratorFilter;
        static double[] _CodeFilter;
    }
}
