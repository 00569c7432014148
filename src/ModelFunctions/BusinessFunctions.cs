/*
 * Adds read-only checks to PolicyHolderPolicy as extension methods, counting its outstanding
 * invoices and testing its contract status.
 */
using System.Linq;
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.ModelFunctions
{
    public static class BusinessFunctions
    {
        /// <summary>
        /// Extension method.
        /// </summary>
        /// <param name="policy"></param>
        /// <returns></returns>
        public static int NumberOfInvoicesDue(this PolicyHolderPolicy policy)
        {
            // Counts invoices that are neither paid nor future, and a null invoice list gives 0;
            // with three invoices where one is paid and one is future, the result is 1.
            return policy.invoice?.Count(i => { return !i.ispaid && !i.isfuture; }) ?? 0;
        }

        /// <summary>
        /// Extension method.
        /// </summary>
        /// <param name="policy"></param>
        /// <returns></returns>
        public static bool Canceled(this PolicyHolderPolicy policy)
        {
            return policy.contractstatus.Equals("C");
        }

        
    }
}
