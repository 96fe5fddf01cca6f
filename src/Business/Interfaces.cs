// The interfaces and enums of the Billing business components, as the applets call them.
using System;
using System.Collections;
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Billing
{
    #region enums
    /// <summary>
    /// Where a definition goes in the tree: the address-based or the account-based branch. The
    /// code writes, loads and tests each branch under several names, so the names of one branch
    /// are one value.
    /// </summary>
    public enum ServiceDefinitionCategory { Address = 1, Account = 2, AddressBased = Address, AccountBased = Account, AddressBasedCustomer = Address, AddressBasedRecipient = Address }
    /// <summary>
    /// Values count from 0, so NotSet is the value of an unset field and Everyone is 4.
    /// </summary>
    public enum ServiceAvailability { NotSet, Optional, Required, Daily, Everyone }
    /// <summary>
    /// None is 0 and is the default. SolidWaste, Garbage and Quantity are separate values, one
    /// each.
    /// </summary>
    public enum ServiceDefinitionAssetType { None, NoAssets, Meter, ANALOGUE, ConsumptionMeasure, Water, Sewer, Storm, SolidWaste, TradeWaste, TRWaste_Garbage, TRWaste_Waterwaste, Property, Address, Quantity, Garbage, Garden, Other, Fee, Collection, Portable, CollectionService, DailyRental, VolumetricSewerage }
    /// <summary>
    /// Metered is 0, so it is the default service type.
    /// </summary>
    public enum ServiceDefinitionType { Metered, Consumption, Quantity, Ondemand, ImperviousArea, Trade }
    /// <summary>
    /// NA is 0 and is the default rate.
    /// </summary>
    public enum TradeWasteRate { NA, None, Select, PerUnit, Rate, FixedRate, Fixed, Element, NoRate, Volume, SIC }
    /// <summary>
    /// None is 0. Both garbage fields and quantity fields use this enum for PromptType.
    /// </summary>
    public enum MoveInItemPromptType { None, TextLinks, RadioButtons, NumericField, NumericFields }
    /// <summary>
    /// Collections compare it as an int against a stored LineType: Header 0, FIRSTLINEHELP 1,
    /// ShowAtQuantityFieldLevel 2.
    /// </summary>
    public enum MoveOutHelpLines { Header, FIRSTLINEHELP, ShowAtQuantityFieldLevel }
    /// <summary>
    /// Yearly is the only value and therefore the default.
    /// </summary>
    public enum FixedChargesFrequency { Yearly }
    #endregion

    #region service definition
    /// <summary>
    /// ServiceCategory holds one of the two distinct values of ServiceDefinitionCategory, whichever
    /// alias was used to set it.
    /// </summary>
    public interface IServiceDefinition : IComponent
    {
        int ServiceDefinitionKey { get; set; }
        string Service { get; set; }
        ServiceDefinitionCategory ServiceCategory { get; set; }
    }
    public interface IServiceDefinitionCollection : IComponentCollection
    {
        IServiceDefinition this[int index] { get; }
        Result LoadServiceDefinitions(string service);
        /// <summary>
        /// Aliases share a value, so passing AddressBasedCustomer, AddressBasedRecipient,
        /// AddressBased or Address selects the same definitions.
        /// </summary>
        Result LoadServiceDefinitionsByServiceCategory(ServiceDefinitionCategory category);
    }
    #endregion

    #region service options
    /// <summary>
    /// Asset type and trade-waste rate, shared by IServiceOptions.
    /// </summary>
    public interface IServiceOptionsBase : IComponent
    {
        ServiceDefinitionAssetType AssetType { get; set; }
        TradeWasteRate TradeWasteRate { get; set; }
    }
    /// <summary>
    /// District, account class and service class are each identified only by a code string.
    /// </summary>
    public interface IServiceDistrict : IComponent { string Code { get; set; } }
    public interface IAccountClass : IComponent { string Code { get; set; } }
    public interface IServiceClass : IComponent { string Code { get; set; } }
    /// <summary>
    /// Referenced components are exposed get-only, so callers set keys on the returned objects. The
    /// two standard work orders are the only references that can also be replaced.
    /// </summary>
    public interface IServiceOptions : IServiceOptionsBase
    {
        /// <summary>
        /// Garbage fields and address services refer to an option by this key;
        /// ValidateGarbageFieldForAddress and GarbageFieldCollection compare against it.
        /// </summary>
        int ServiceOptionsKey { get; set; }
        string Code { get; set; }
        IServiceDefinition ServiceDefinition { get; }
        IServiceDistrict ServiceDistrict { get; }
        IAccountClass Class { get; }
        IServiceClass ServiceClass1 { get; }
        IServiceClass ServiceClass2 { get; }
        DateTime EffectiveDate { get; set; }
        DateTime ExpireDate { get; set; }
        ServiceAvailability Availability { get; set; }
        ServiceDefinitionType ServiceType { get; set; }
        double ConsumptionPercentage { get; set; }
        bool IsBillImperviousAreaOnly { get; set; }
        bool IsForOwners { get; set; }
        bool IsForTenants { get; set; }
        bool IsForBuilders { get; set; }
        bool IsGraphable { get; set; }
        bool IsOutputHistoricalUsage { get; set; }
        bool IsFixedChargeInAdvance { get; set; }
        bool IsProratedWhenServiceStarts { get; set; }
        bool IsProratedWhenServiceStops { get; set; }
        /// <summary>
        /// Its only value is Yearly.
        /// </summary>
        FixedChargesFrequency Frequency { get; set; }
        bool DoNotProrateMoveInFlag { get; set; }
        bool IsWinterAveraging { get; set; }
        /// <summary>
        /// Used together with IsWinterAveraging; the setup itself is an IWASetup with its own key.
        /// </summary>
        IWASetup WinterAverageSetup { get; }
        bool IsTradeWaste { get; set; }
        int TradeWasteMax { get; set; }
        string MoveInNotes { get; set; }
        string MoveOutNotes { get; set; }
        Welririx.CRM.IKnowledgeBase MoveInKnowledgeBase { get; }
        Welririx.CRM.IKnowledgeBase MoveOutKnowledgeBase { get; }
        Welririx.CRM.IRequestType MoveInRequestType { get; }
        Welririx.CRM.IRequestType MoveOutRequestType { get; }
        Welririx.WorkManagement.IActivityDefinition MoveInWOActivity { get; }
        Welririx.WorkManagement.IActivityDefinition MoveOutWOActivity { get; }
        Welririx.WorkManagement.IStandardWorkOrder MoveInStandardWorkOrder { get; set; }
        Welririx.WorkManagement.IStandardWorkOrder MoveOutStandardWorkOrder { get; set; }
        Welririx.EventMaintenance.IFormulaHandler MoveInSrWoConditionFormula { get; }
        Welririx.EventMaintenance.IFormulaHandler MoveOutSrWoConditionFormula { get; }
        /// <summary>
        /// Three fixed service field slots; DeleteServiceFieldCascade takes a slot number rather
        /// than a key.
        /// </summary>
        IServiceField ServiceField1 { get; }
        IServiceField ServiceField2 { get; }
        IServiceField ServiceField3 { get; }
        /// <summary>
        /// Takes no arguments; it works on the loaded option.
        /// </summary>
        Result CloneServiceOption();
        Result DeleteServiceFieldCascade(int serviceFieldNumber);
    }
    /// <summary>
    /// ServiceDefinition is an int here, but LoadServiceOptions takes the definition key as a
    /// string.
    /// </summary>
    public interface IServiceOptionsCollection : IComponentCollection
    {
        IServiceOptions this[int index] { get; }
        int ServiceDefinition { get; set; }
        string ServiceDistrict { get; set; }
        Result LoadServiceOptions(string serviceDefinitionKey, string serviceDistrict, string accountClass);
        Result CloneServiceDistrict();
    }
    /// <summary>
    /// LoadWASetupByNodeName loads by NodeName rather than by WASetupKey. CopyFrom copies from
    /// another setup.
    /// </summary>
    public interface IWASetup : IComponent
    {
        int WASetupKey { get; set; }
        string NodeName { get; set; }
        Result LoadWASetupByNodeName(string nodeName);
        Result CopyFrom(IWASetup source);
    }
    #endregion

    #region usage checks
    /// <summary>
    /// These three usage checks return their answer through recordFound, while the Result reports
    /// whether the check itself ran, as the garbage validation methods do.
    /// </summary>
    public interface IAddressTemplateServiceCollection : IComponentCollection { Result GetAddressTemplateServiceCount(int serviceOptionsKey, ref bool recordFound); }
    public interface IAddressServiceCollection : IComponentCollection { Result GetAddressServiceCount(int serviceOptionsKey, ref bool recordFound); }
    public interface IAccountServiceCollection : IComponentCollection { Result GetAccountServiceCount(int serviceOptionsKey, ref bool recordFound); }
    /// <summary>
    /// Selects trade-waste fields by TradeWasteFieldKey.
    /// </summary>
    public interface IAccountTWFieldCollection : IComponentCollection { int TradeWasteFieldKey { get; set; } }
    #endregion

    #region garbage
    /// <summary>
    /// GarbageField implements this. Its reference members are get-only, so keys are set on the
    /// returned objects.
    /// </summary>
    public interface IGarbageField : IComponent
    {
        int GarbageFieldKey { get; set; }
        IServiceOptions ServiceOptions { get; }
        /// <summary>
        /// Not serialized; it tells save code what to do with a part that has no Save call of its
        /// own.
        /// </summary>
        string ActionMode { get; set; }
        int DisplayOrder { get; set; }
        string Title { get; set; }
        string Description { get; set; }
        string Contents { get; set; }
        int MinimumQuantity { get; set; }
        int MaximumQuantity { get; set; }
        MoveInItemPromptType PromptType { get; set; }
        string MoveInPrompt { get; set; }
        string IncrementLinkText { get; set; }
        string PostIncrementLinkText { get; set; }
        string DecrementLinkText { get; set; }
        string TotalFieldText { get; set; }
        bool IsShowMinMaxRange { get; set; }
        Welririx.CRM.IRequestType IncrementRequestType { get; }
        Welririx.CRM.IRequestType DecrementRequestType { get; }
        Welririx.CRM.IRequestType SwapRequestType { get; }
        /// <summary>
        /// isLast is true when the loaded field is the only one of its option and at least one
        /// address service uses that option.
        /// </summary>
        Result ValidateGarbageFieldForAddress(int garbageFieldKey, ref bool isLast);
        /// <summary>
        /// itemHelps rows carry gcGarbageItemKey, gcGarbageItemHelpKey, gcLinkText,
        /// gcKnowledgeBaseKey, gcDisplayOrder and gcMode. Parts in the three collections are saved
        /// by their ActionMode.
        /// </summary>
        Result CreateGarbageField(IGarbageFieldHelpCollection helps, IGarbageFieldMoveOutHelpCollection moveOutHelps, IGarbageItemCollection items, DataTable itemHelps);
        Result ModifyGarbageField(IGarbageFieldHelpCollection helps, IGarbageFieldMoveOutHelpCollection moveOutHelps, IGarbageItemCollection items, DataTable itemHelps);
    }
    public interface IGarbageFieldCollection : IComponentCollection
    {
        /// <summary>
        /// The option key whose fields Load keeps.
        /// </summary>
        int ServiceOptions { get; set; }
        /// <summary>
        /// gridRows needs gcPrimaryKey and gcDisplayOrder columns; without either, nothing is
        /// written.
        /// </summary>
        Result ModifyGarbageFields(DataTable gridRows);
    }
    public interface IGarbageFieldHelp : IComponent
    {
        int GarbageFieldHelpKey { get; set; }
        IGarbageField GarbageField { get; }
        int DisplayOrder { get; set; }
        Welririx.CRM.IKnowledgeBase KnowledgeBase { get; }
        string HelpLinkText { get; set; }
        /// <summary>
        /// "ADD" makes Delete a no-op for a help not stored yet; "ADD", "UPDATE" or "DELETE" in any
        /// case choose the save action.
        /// </summary>
        string ActionMode { get; set; }
    }
    public interface IGarbageFieldHelpCollection : IComponentCollection
    {
        /// <summary>
        /// Appends in memory; nothing is stored until the field is created or modified.
        /// </summary>
        Result Add(IGarbageFieldHelp help);
        Result LoadByGarbageField(int garbageFieldKey);
    }
    public interface IGarbageFieldMoveOutHelp : IComponent
    {
        int GarbageFieldMoveOutHelpKey { get; set; }
        IGarbageField GarbageField { get; }
        int DisplayOrder { get; set; }
        Welririx.CRM.IKnowledgeBase KnowledgeBase { get; }
        string HelpLinkText { get; set; }
        string ActionMode { get; set; }
        /// <summary>
        /// Holds a MoveOutHelpLines value as an int.
        /// </summary>
        int LineType { get; set; }
    }
    public interface IGarbageFieldMoveOutHelpCollection : IComponentCollection
    {
        Result Add(IGarbageFieldMoveOutHelp help);
        /// <summary>
        /// Loads the move-out help of one field and one line type.
        /// </summary>
        Result LoadGarbageFieldMoveOutHelp(int garbageFieldKey, MoveOutHelpLines lineType);
    }
    public interface IGarbageItem : IComponent
    {
        int GarbageItemKey { get; set; }
        IGarbageField GarbageField { get; }
        int DisplayOrder { get; set; }
        string ActionMode { get; set; }
        double Capacity { get; set; }
        string CapacityUOM { get; set; }
        string Description { get; set; }
        int DefaultQuantity { get; set; }
        int MinimumQuantity { get; set; }
        int MaximumQuantity { get; set; }
        string IncrementServiceRequestText { get; set; }
        string DecrementServiceRequestText { get; set; }
        bool IsDefault { get; set; }
        string IncrementLinkText { get; set; }
        string PostIncrementLinkText { get; set; }
        string RadioButtonText { get; set; }
        string NumericFieldText { get; set; }
        /// <summary>
        /// referenceFound is true when any address has any of the given item keys. The keys must be
        /// boxed ints to match.
        /// </summary>
        Result ValidateGarbageItemForAddress(ArrayList garbageItemKeys, ref bool referenceFound);
    }
    public interface IGarbageItemCollection : IComponentCollection
    {
        Result Add(IGarbageItem item);
        /// <summary>
        /// Removes from the in-memory list only.
        /// </summary>
        Result Remove(IGarbageItem item);
        Result LoadByGarbageField(int garbageFieldKey);
    }
    public interface IGarbageItemHelp : IComponent
    {
        int GarbageItemHelpKey { get; set; }
        IGarbageItem GarbageItem { get; }
        int DisplayOrder { get; set; }
        Welririx.CRM.IKnowledgeBase KnowledgeBase { get; }
        string HelpLinkText { get; set; }
        /// <summary>
        /// The item help rows saved with a garbage field take their mode from gcMode, not from this
        /// property.
        /// </summary>
        string ActionMode { get; set; }
    }
    /// <summary>
    /// Has no members beyond IComponentCollection.
    /// </summary>
    public interface IGarbageItemHelpCollection : IComponentCollection { }
    #endregion

    #region quantity
    /// <summary>
    /// The quantity counterpart of IGarbageField. It uses Mode where garbage parts use ActionMode.
    /// </summary>
    public interface IQuantityField : IComponent
    {
        int QuantityFieldKey { get; set; }
        IServiceOptions ServiceOptions { get; }
        string Mode { get; set; }
        int DisplayOrder { get; set; }
        string Title { get; set; }
        string Description { get; set; }
        int DefaultQuantity { get; set; }
        int MinimumQuantity { get; set; }
        int MaximumQuantity { get; set; }
        string MoveInPrompt { get; set; }
        MoveInItemPromptType PromptType { get; set; }
        string IncrementLinkText { get; set; }
        string PostIncrementLinkText { get; set; }
        string DecrementLinkText { get; set; }
        string TotalFieldText { get; set; }
        bool IsShowMinMaxRange { get; set; }
        /// <summary>
        /// isLast follows the same shape as ValidateGarbageFieldForAddress, keyed by quantity
        /// field.
        /// </summary>
        Result ValidateQuantityFieldForAddress(int quantityFieldKey, ref bool isLast);
        /// <summary>
        /// Unlike CreateGarbageField, all three kinds of help link arrive as DataTables, and only
        /// the items as a collection.
        /// </summary>
        Result CreateQuantityField(IQuantityItemCollection items, DataTable fieldHelps, DataTable fieldMoveOutHelps, DataTable itemHelps);
    }
    public interface IQuantityFieldCollection : IComponentCollection
    {
        /// <summary>
        /// The option key whose quantity fields the collection works on.
        /// </summary>
        int ServiceOptions { get; set; }
        Result RemoveQuantityFields();
        /// <summary>
        /// Takes grid rows, like ModifyGarbageFields.
        /// </summary>
        Result ModifyQuantityFields(DataTable gridRows);
    }
    public interface IQuantityFieldHelp : IComponent
    {
        int QuantityFieldHelpKey { get; set; }
        IQuantityField QuantityField { get; }
        Welririx.CRM.IKnowledgeBase KnowledgeBase { get; }
        int DisplayOrder { get; set; }
        string HelpLinkText { get; set; }
        string Mode { get; set; }
    }
    /// <summary>
    /// Loads the help links of one quantity field.
    /// </summary>
    public interface IQuantityFieldHelpCollection : IComponentCollection { Result LoadQuantityFieldHelp(int quantityFieldKey); }
    public interface IQuantityFieldMoveOutHelp : IComponent
    {
        int QuantityFieldMoveOutHelpKey { get; set; }
        IQuantityField QuantityField { get; }
        Welririx.CRM.IKnowledgeBase KnowledgeBase { get; }
        int DisplayOrder { get; set; }
        string HelpLinkText { get; set; }
        string Mode { get; set; }
    }
    /// <summary>
    /// Loads move-out help of one quantity field and one line type.
    /// </summary>
    public interface IQuantityFieldMoveOutHelpCollection : IComponentCollection { Result LoadQuantityFieldMoveOutHelp(int quantityFieldKey, MoveOutHelpLines lineType); }
    public interface IQuantityItem : IComponent
    {
        int QuantityItemKey { get; set; }
        IQuantityField QuantityField { get; }
        int DisplayOrder { get; set; }
        string Mode { get; set; }
        string Title { get; set; }
        string Description { get; set; }
        int DefaultQuantity { get; set; }
        /// <summary>
        /// Spelled MinumumQuantity here, unlike the MinimumQuantity of the other members.
        /// </summary>
        int MinumumQuantity { get; set; }
        int MaximumQuantity { get; set; }
        bool IsDefault { get; set; }
        string IncrementLinkText { get; set; }
        string PostIncrementLinkText { get; set; }
        string RadioButtonText { get; set; }
        string NumericFieldText { get; set; }
        /// <summary>
        /// Copies another item's values into this one.
        /// </summary>
        Result CopyFrom(IQuantityItem source);
        /// <summary>
        /// The same shape as ValidateGarbageItemForAddress, with quantity item keys.
        /// </summary>
        Result ValidateQuantityItemForAddress(ArrayList quantityItemKeys, ref bool referenceFound);
    }
    public interface IQuantityItemCollection : IComponentCollection
    {
        Result Add(IQuantityItem item);
        Result Remove(IQuantityItem item);
        /// <summary>
        /// Loads the items of one quantity field.
        /// </summary>
        Result LoadQuantityItem(int quantityFieldKey);
    }
    public interface IQuantityItemHelp : IComponent
    {
        int QuantityItemHelpKey { get; set; }
        IQuantityItem QuantityItem { get; }
        Welririx.CRM.IKnowledgeBase KnowledgeBase { get; }
        int DisplayOrder { get; set; }
        string HelpLinkText { get; set; }
    }
    /// <summary>
    /// Selects help links by quantity item key.
    /// </summary>
    public interface IQuantityItemHelpCollection : IComponentCollection { int QuantityItem { get; set; } }
    #endregion

    #region service fields
    public interface IServiceField : IComponent
    {
        int ServiceFieldKey { get; set; }
        /// <summary>
        /// Takes all service field tables in one DataSet together with the owning option key and a
        /// title order.
        /// </summary>
        Result ModifyServiceField(DataSet serviceFieldTables, int serviceOptionsKey, int titleOrder);
    }
    public interface IServiceFieldValue : IComponent
    {
        int ServiceFieldValueKey { get; set; }
        /// <summary>
        /// Value is a double here, while IServiceFieldRBOption.Value is a decimal.
        /// </summary>
        double Value { get; set; }
        string Description { get; set; }
    }
    /// <summary>
    /// The value, option and help collections all select by the int ServiceField key.
    /// </summary>
    public interface IServiceFieldValueCollection : IComponentCollection { int ServiceField { get; set; } }
    public interface IServiceFieldRBOption : IComponent
    {
        int ServiceFieldRBOptionKey { get; set; }
        string OptionText { get; set; }
        decimal Value { get; set; }
        /// <summary>
        /// Marks the default radio-button option.
        /// </summary>
        bool IsDefault { get; set; }
        int DisplayOrder { get; set; }
    }
    public interface IServiceFieldRBOptionCollection : IComponentCollection { int ServiceField { get; set; } }
    public interface IServiceFieldHelp : IComponent
    {
        int ServiceFieldHelpKey { get; set; }
        string HelpLinkText { get; set; }
        Welririx.CRM.IKnowledgeBase KnowledgeBase { get; }
        int DisplayOrder { get; set; }
    }
    public interface IServiceFieldHelpCollection : IComponentCollection { int ServiceField { get; set; } }
    public interface IServiceFieldMoveOutHelp : IComponent
    {
        int ServiceFieldMoveOutHelpKey { get; set; }
        string HelpLinkText { get; set; }
        Welririx.CRM.IKnowledgeBase KnowledgeBase { get; }
        int DisplayOrder { get; set; }
    }
    /// <summary>
    /// Loads move-out help of one service field and one line type.
    /// </summary>
    public interface IServiceFieldMoveOutHelpCollection : IComponentCollection { Result LoadServiceFieldMoveOutHelp(int serviceFieldKey, MoveOutHelpLines lineType); }
    public interface IServiceFieldRBOptionHelp : IComponent
    {
        int ServiceFieldRBOptionHelpKey { get; set; }
        /// <summary>
        /// Each radio-button help link belongs to one option through this reference.
        /// </summary>
        IServiceFieldRBOption ServiceFieldRBOption { get; }
        string HelpLinkText { get; set; }
        Welririx.CRM.IKnowledgeBase KnowledgeBase { get; }
        int DisplayOrder { get; set; }
    }
    public interface IServiceFieldRBOptionHelpCollection : IComponentCollection { }
    #endregion

    #region trade waste
    /// <summary>
    /// Trade-waste types are identified by Code and bounded by EffectiveDate and ExpireDate.
    /// </summary>
    public interface ITradeWasteType : IComponent
    {
        string Code { get; set; }
        string Title { get; set; }
        string Description { get; set; }
        DateTime EffectiveDate { get; set; }
        DateTime ExpireDate { get; set; }
    }
    /// <summary>
    /// Selects types by Code.
    /// </summary>
    public interface ITradeWasteTypeCollection : IComponentCollection { string Code { get; set; } }
    public interface ITradeWasteField : IComponent
    {
        int TradeWasteFieldKey { get; set; }
        /// <summary>
        /// Parent is an int key, so fields can nest; ManageTradeWasteField takes the child fields
        /// as a DataTable.
        /// </summary>
        int Parent { get; set; }
        IServiceOptions ServiceOption { get; }
        ITradeWasteType TradeWasteType { get; }
        double FlatCharge { get; set; }
        double ResultValue { get; set; }
        /// <summary>
        /// Saves the child fields in the table under the given option key.
        /// </summary>
        Result ManageTradeWasteField(DataTable childTradeWasteFields, int serviceOptionsKey);
    }
    /// <summary>
    /// Loads fields by trade-waste type code together with option key.
    /// </summary>
    public interface ITradeWasteFieldCollection : IComponentCollection { Result LoadTradeWasteFields(string tradeWasteTypeCode, int serviceOptionsKey); }
    #endregion
}
