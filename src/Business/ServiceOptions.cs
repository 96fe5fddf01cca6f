// The service option: one per definition, district and account class (or the definition's default),
// with its collection, its parts and the in-use checks against address and account services.
using System;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Billing
{
    /// <summary>A part of an option known by its code alone.</summary>
    public abstract class CodeComponent : Component
    {
        public string Code { get; set; }
        /// <summary>
        /// Reports "Code" as the key name to Component, so these parts are identified by their code
        /// string rather than by a numeric key property.
        /// </summary>
        protected override string KeyName { get { return "Code"; } }
    }

    public class ServiceDistrict : CodeComponent, IServiceDistrict { }
    public class AccountClass : CodeComponent, IAccountClass { }
    public class ServiceClass : CodeComponent, IServiceClass { }

    public class ServiceOptions : Component, IServiceOptions
    {
        /// <summary>
        /// Parts held as readonly objects are never replaced. Callers set their keys or codes, as
        /// CloneServiceDistrict does with the definition key and district code.
        /// </summary>
        private readonly ServiceDefinition m_definition = new ServiceDefinition();
        private readonly ServiceDistrict m_district = new ServiceDistrict();
        private readonly AccountClass m_class = new AccountClass();
        private readonly ServiceClass m_class1 = new ServiceClass(), m_class2 = new ServiceClass();
        private readonly WASetup m_waSetup = new WASetup();
        private readonly CRM.KnowledgeBase m_moveInKB = new CRM.KnowledgeBase(), m_moveOutKB = new CRM.KnowledgeBase();
        private readonly CRM.RequestType m_moveInRT = new CRM.RequestType(), m_moveOutRT = new CRM.RequestType();
        private readonly WorkManagement.ActivityDefinition m_moveInWO = new WorkManagement.ActivityDefinition(), m_moveOutWO = new WorkManagement.ActivityDefinition();
        private readonly EventMaintenance.FormulaHandler m_moveInFormula = new EventMaintenance.FormulaHandler(), m_moveOutFormula = new EventMaintenance.FormulaHandler();
        /// <summary>
        /// These are the three service field slots. ModifyServiceField fills one slot with a key,
        /// and DeleteServiceFieldCascade empties one by clearing it back to key 1.
        /// </summary>
        private readonly ServiceField m_field1 = new ServiceField(), m_field2 = new ServiceField(), m_field3 = new ServiceField();

        public int ServiceOptionsKey { get; set; }
        public string Code { get; set; }
        public IServiceDefinition ServiceDefinition { get { return m_definition; } }
        public IServiceDistrict ServiceDistrict { get { return m_district; } }
        public IAccountClass Class { get { return m_class; } }
        public IServiceClass ServiceClass1 { get { return m_class1; } }
        public IServiceClass ServiceClass2 { get { return m_class2; } }
        public DateTime EffectiveDate { get; set; }
        public DateTime ExpireDate { get; set; }
        public ServiceAvailability Availability { get; set; }
        public ServiceDefinitionAssetType AssetType { get; set; }
        public TradeWasteRate TradeWasteRate { get; set; }
        public ServiceDefinitionType ServiceType { get; set; }
        public double ConsumptionPercentage { get; set; }
        public bool IsBillImperviousAreaOnly { get; set; }
        public bool IsForOwners { get; set; }
        public bool IsForTenants { get; set; }
        public bool IsForBuilders { get; set; }
        public bool IsGraphable { get; set; }
        public bool IsOutputHistoricalUsage { get; set; }
        public bool IsFixedChargeInAdvance { get; set; }
        public bool IsProratedWhenServiceStarts { get; set; }
        public bool IsProratedWhenServiceStops { get; set; }
        public FixedChargesFrequency Frequency { get; set; }
        public bool DoNotProrateMoveInFlag { get; set; }
        public bool IsWinterAveraging { get; set; }
        public IWASetup WinterAverageSetup { get { return m_waSetup; } }
        public bool IsTradeWaste { get; set; }
        public int TradeWasteMax { get; set; }
        public string MoveInNotes { get; set; }
        public string MoveOutNotes { get; set; }
        public CRM.IKnowledgeBase MoveInKnowledgeBase { get { return m_moveInKB; } }
        public CRM.IKnowledgeBase MoveOutKnowledgeBase { get { return m_moveOutKB; } }
        public CRM.IRequestType MoveInRequestType { get { return m_moveInRT; } }
        public CRM.IRequestType MoveOutRequestType { get { return m_moveOutRT; } }
        public WorkManagement.IActivityDefinition MoveInWOActivity { get { return m_moveInWO; } }
        public WorkManagement.IActivityDefinition MoveOutWOActivity { get { return m_moveOutWO; } }
        public WorkManagement.IStandardWorkOrder MoveInStandardWorkOrder { get; set; }
        public WorkManagement.IStandardWorkOrder MoveOutStandardWorkOrder { get; set; }
        public EventMaintenance.IFormulaHandler MoveInSrWoConditionFormula { get { return m_moveInFormula; } }
        public EventMaintenance.IFormulaHandler MoveOutSrWoConditionFormula { get { return m_moveOutFormula; } }
        public IServiceField ServiceField1 { get { return m_field1; } }
        public IServiceField ServiceField2 { get { return m_field2; } }
        public IServiceField ServiceField3 { get { return m_field3; } }

        /// <summary>
        /// The standard work orders are settable properties, unlike the readonly parts above, so
        /// the constructor gives them their starting objects here.
        /// </summary>
        public ServiceOptions()
        {
            MoveInStandardWorkOrder = new WorkManagement.StandardWorkOrder();
            MoveOutStandardWorkOrder = new WorkManagement.StandardWorkOrder();
        }

        /// <summary>Adds the loaded option again, as a new option, under the class and district now set on it.</summary>
        public Result CloneServiceOption() { return Add(); }

        /// <summary>Deletes service field 1, 2 or 3 of the option with what hangs from it, and frees the slot.</summary>
        public Result DeleteServiceFieldCascade(int serviceFieldNumber)
        {
            // Any number other than 1 or 2 selects ServiceField3.
            IServiceField field = serviceFieldNumber == 1 ? ServiceField1 : serviceFieldNumber == 2 ? ServiceField2 : ServiceField3;
            // For an empty slot (key 1 or less), DeleteCascade returns success without deleting
            // anything. Clear then resets the key to 1, and Update writes the emptied slot to the
            // option.
            Result result = ((ServiceField)field).DeleteCascade();
            field.Clear();
            return result + Update();
        }
    }

    public class ServiceOptionsCollection : ComponentCollection<ServiceOptions>, IServiceOptionsCollection
    {
        /// <summary>
        /// The explicit interface indexer hands back the concrete option at that position.
        /// </summary>
        IServiceOptions IServiceOptionsCollection.this[int index] { get { return this[index]; } }

        /// <summary>Filter of Load, and the target definition of CloneServiceDistrict.</summary>
        public int ServiceDefinition { get; set; }

        /// <summary>The target district of CloneServiceDistrict and Update.</summary>
        public string ServiceDistrict { get; set; }

        /// <summary>
        /// Load takes only the options whose definition key equals ServiceDefinition.
        /// </summary>
        protected override bool Filter(ServiceOptions option) { return option.ServiceDefinition.ServiceDefinitionKey == ServiceDefinition; }

        /// <summary>
        /// The options of a definition. District: "" none, "SERVICEDISTRICT" any, else that one.
        /// Class: "" none (the default), "ACCOUNTCLASS" any, "EXCLUDECLASS" no filter, else that one.
        /// </summary>
        public Result LoadServiceOptions(string serviceDefinitionKey, string serviceDistrict, string accountClass)
        {
            // The definition key arrives as a string and is converted to an int before the filter
            // uses it.
            int key = Converter.CastToInt(serviceDefinitionKey);
            return LoadWhere(o => o.ServiceDefinition.ServiceDefinitionKey == key
                && Matches(o.ServiceDistrict.Code, serviceDistrict, "SERVICEDISTRICT", null)
                && Matches(o.Class.Code, accountClass, "ACCOUNTCLASS", "EXCLUDECLASS"));
        }

        /// <summary>
        /// Both values are trimmed and nulls taken as empty. If filter equals all, every value
        /// matches. If it equals any, only non-blank values match. Otherwise the values are
        /// compared ignoring case, so "" matches only a blank code and "res" matches "RES". The
        /// tokens themselves are compared case-sensitively, so "accountclass" is treated as a class
        /// code. The district call passes null for all, and a trimmed filter is never null, so the
        /// district always filters.
        /// </summary>
        private static bool Matches(string value, string filter, string any, string all)
        {
            value = (value ?? "").Trim();
            filter = (filter ?? "").Trim();
            if (filter == all) return true;
            if (filter == any) return value != "";
            return string.Equals(value, filter, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Adds a copy of each loaded option under the target definition and district.</summary>
        public Result CloneServiceDistrict()
        {
            // Each loaded object is changed in place and then added. Afterwards the collection's
            // objects carry the target definition and district, not their former ones.
            return Each(o =>
            {
                o.ServiceDefinition.ServiceDefinitionKey = ServiceDefinition;
                o.ServiceDistrict.Code = ServiceDistrict;
                return o.Add();
            });
        }

        /// <summary>Moves every loaded option to the district now set (a district rename).</summary>
        public override Result Update()
        {
            // Every loaded option gets the district code from ServiceDistrict before its own
            // Update runs.
            return Each(o => { o.ServiceDistrict.Code = ServiceDistrict; return o.Update(); });
        }
    }

    public class WASetup : Component, IWASetup
    {
        public int WASetupKey { get; set; }
        public string NodeName { get; set; }

        /// <summary>
        /// The setup is looked up by its NodeName value.
        /// </summary>
        public Result LoadWASetupByNodeName(string nodeName) { return LoadBy("NodeName", nodeName); }

        /// <summary>
        /// The source is cast to WASetup, so another IWASetup implementation throws
        /// InvalidCastException.
        /// </summary>
        public Result CopyFrom(IWASetup source) { CopyValues((WASetup)source); return Result.Success; }
    }
}

namespace Welririx.Billing
{
    /// <summary>A row of another module that uses a service option.</summary>
    public abstract class ServiceUsage : Component
    {
        /// <summary>
        /// This holds the key of the service option that the row uses.
        /// </summary>
        public int ServiceOptions { get; set; }
    }

    public abstract class ServiceUsageCollection<T> : ComponentCollection<T> where T : ServiceUsage, new()
    {
        /// <summary>Sets recordFound when a row uses the option.</summary>
        protected Result CountFor(int serviceOptionsKey, ref bool recordFound)
        {
            // Loading also leaves the collection holding the matching rows. recordFound reflects
            // the count after the load; for example, two address services with option key 12 give
            // true for key 12.
            Result result = LoadWhere(u => u.ServiceOptions == serviceOptionsKey);
            recordFound = Count > 0;
            return result;
        }
    }

    public class AddressTemplateService : ServiceUsage { public int AddressTemplateServiceKey { get; set; } }
    public class AddressService : ServiceUsage { public int AddressServiceKey { get; set; } }
    public class AccountService : ServiceUsage { public int AccountServiceKey { get; set; } }

    public class AddressTemplateServiceCollection : ServiceUsageCollection<AddressTemplateService>, IAddressTemplateServiceCollection
    {
        public Result GetAddressTemplateServiceCount(int serviceOptionsKey, ref bool recordFound) { return CountFor(serviceOptionsKey, ref recordFound); }
    }

    public class AddressServiceCollection : ServiceUsageCollection<AddressService>, IAddressServiceCollection
    {
        public Result GetAddressServiceCount(int serviceOptionsKey, ref bool recordFound) { return CountFor(serviceOptionsKey, ref recordFound); }
    }

    public class AccountServiceCollection : ServiceUsageCollection<AccountService>, IAccountServiceCollection
    {
        public Result GetAccountServiceCount(int serviceOptionsKey, ref bool recordFound) { return CountFor(serviceOptionsKey, ref recordFound); }
    }
}
