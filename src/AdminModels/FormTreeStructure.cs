/*
 * Holds three lists that together describe forms: object types grouped per term group,
 * class-of-business product relations, and product form references.
 */
using System.Collections.Generic;
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.AdminModels
{
    public class FormTreeStructure
    {
        public List<ObjectTypePerTermGroup> ObjectBased { get; set; }
        public List<ClassOfBusinessProductRelation> ProductBased { get; set; }
        public List<QuoteFormReference> ProductFormReferences { get; set; }
    }
}
