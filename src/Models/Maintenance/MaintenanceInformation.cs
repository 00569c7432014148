using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models.Maintenance
{
    /// <summary>
    /// Defines the <see cref="AllPurchaseProcessesMaintenance" />.
    /// </summary>
    public class AllPurchaseProcessesMaintenance : MaintenanceInformation { }

    /// <summary>
    /// Defines the <see cref="ProductCategoryMaintenance" />.
    /// </summary>
    public class ProductCategoryMaintenance : MaintenanceInformation
    {
        /// <summary>
        /// Gets or sets the ProductCategories.
        /// </summary>
        public List<string> ProductCategories { get; set; }
    }

    /// <summary>
    /// Defines the <see cref="Maintenance" />.
    /// </summary>
    public class Maintenance
    {
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the Start.
        /// </summary>
        public DateTime Start { get; set; }

        /// <summary>
        /// Gets or sets the End.
        /// </summary>
        public DateTime End { get; set; }

        /// <summary>
        /// Gets or sets the Message.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the MaintenanceInformation.
        /// </summary>
        public List<MaintenanceInformation> MaintenanceInformation { get; set; }
    }
}
