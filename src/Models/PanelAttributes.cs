/*
 * Names the field data types, and the occurrence kinds, whose numeric values are the character
 * codes of M, 1 and N.
 */
namespace CyneLix.RestModels.Models
{
    public enum WSDatatype
    {
        None,
        Logical, 
        Character,
        Integer,
        Decimal,
        Date
    }

    public enum Occurrences
    {
        /// <summary>
        /// Casting back to char recovers the letter; for example, (char)Occurrences.Many is M.
        /// </summary>
        Many = 'M',
        OnlyOne = '1',
        None = 'N'
    }
}
