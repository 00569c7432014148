/*
 * Bundles one term group with its object types and form references, and finds the reference that
 * belongs to a given object type or term group. Compose builds one bundle per term group by
 * filtering flat lists on term-group number and version.
 */
using System.Collections.Generic;
using System.Linq;

namespace CyneLix.RestModels.AdminModels
{
    public class ObjectTypePerTermGroup
    {

        public TermGroupMin TermGroup { get; set; }

        /// <summary>
        /// Both lists start empty rather than null, so FormReferenceFor can search a bundle that
        /// was created without Compose.
        /// </summary>
        public List<InsuredObjectTypeMin> ObjectTypes { get; set; } = new List<InsuredObjectTypeMin>();

        public List<QuoteFormReference> FormReferences { get; set; } = new List<QuoteFormReference>();

        public QuoteFormReference FormReferenceFor(InsuredObjectTypeMin obj)
        {
            // Returns the first reference whose nullable objecttypeno equals the object's number,
            // so a reference with a null objecttypeno never matches. When there are several
            // matches, list order decides.
            return FormReferences.FirstOrDefault(i => i.objecttypeno == obj.objecttypeno);

        }

        public QuoteFormReference FormReferenceFor(TermGroupMin tgm)
        {
            // Requires an exact version match, so a version-0 reference that Compose placed here
            // is found only when tgm.termgroupversion is itself 0.
            return FormReferences.FirstOrDefault(i => i.termgroupno == tgm.termgroupno && i.termgroupversion == tgm.termgroupversion);

        }

        /// <summary>
        /// Scans both flat lists once per term group and keeps term-group order; an empty
        /// termGroups list gives an empty result.
        /// </summary>
        public static List<ObjectTypePerTermGroup> Compose(List<TermGroupMin> termGroups, List<InsuredObjectTypeMin> objectTypes, List<QuoteFormReference> formReferences)
        {
            // A reference with version 0 counts for every version of its group number: reference
            // (5, 0) lands in groups 5/1 and 5/2, while (5, 2) lands only in 5/2. A null number or
            // version matches no group.
            var list = termGroups.Select(i => new ObjectTypePerTermGroup
            {
                TermGroup = i,
                ObjectTypes = objectTypes.Where(j => j.termgroupno == i.termgroupno && j.termgroupversion == i.termgroupversion).ToList(),
                FormReferences = formReferences.Where(j => j.termgroupno == i.termgroupno && (j.termgroupversion == 0 || j.termgroupversion == i.termgroupversion)).ToList()

            }).ToList();

            return list;

        }

    }
}
