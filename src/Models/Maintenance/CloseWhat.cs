/*
 * Lists the areas that can be closed, with fixed numeric values 1 to 7 and Unknown set apart at
 * 1567.
 */
namespace CyneLix.RestModels.Models.Maintenance
{
    public enum CloseWhat
    {
        PurchaseProcess = 1,
        ProductCategory = 2,
        AllCommunication = 3,
        MyPages = 4,
        DamageReport = 5,
        EInvoice = 6,
        AllPurchaseProcesses = 7,
        Unknown = 1567
    }
}
