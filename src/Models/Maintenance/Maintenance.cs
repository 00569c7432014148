/*
 * Defines the polymorphic maintenance notice type. System.Text.Json writes and reads a type
 * discriminator that names the derived class, and the subclasses mark which part of the service a
 * notice covers.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models.Maintenance
{
    /// <summary>
    /// Unknown discriminators fall back to the base type instead of failing, so a notice naming a
    /// class missing from this list still deserializes with its Id and CloseWhat.
    /// </summary>
    [JsonPolymorphic(IgnoreUnrecognizedTypeDiscriminators = true)]
    [JsonDerivedType(typeof(PurchaseProcessMaintenance), "PurchaseProcessMaintenance")]
    [JsonDerivedType(typeof(ProductCategoryMaintenance), "ProductCategoryMaintenance")]
    [JsonDerivedType(typeof(MaintenanceAllCommmunication), "MaintenanceAllCommmunication")]
    [JsonDerivedType(typeof(MaintenancMyPages), "MaintenancMyPages")]
    [JsonDerivedType(typeof(MaintenancDamageReport), "MaintenancDamageReport")]
    [JsonDerivedType(typeof(MaintenancEInvoice), "MaintenancEInvoice")]
    [JsonDerivedType(typeof(AllPurchaseProcessesMaintenance), "AllPurchaseProcessesMaintenance")]
    public class MaintenanceInformation
    {
        public int Id { get; set; }
        public CloseWhat CloseWhat { get; set; }
    }

    public class MaintenanceAllCommmunication : MaintenanceInformation { }
    public class MaintenancMyPages : MaintenanceInformation { }
    public class MaintenancDamageReport : MaintenanceInformation { }
    public class MaintenancEInvoice : MaintenanceInformation { }
    public class PurchaseProcessMaintenance : MaintenanceInformation
    {
        public List<int> PurchaseProcesses { get; set; }
    }
}
