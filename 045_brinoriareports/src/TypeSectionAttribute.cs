/*
 * Attribute that records an engine SectionType on a target; the parameterless constructor sets
 * SectionType.None, the other stores the given type.
 */
using System;
using Sage.Reporting.Model;

namespace brinoria.reports
{
    public class TypeSectionAttribute : Attribute
    {
        public SectionType SectionType;
        
        public TypeSectionAttribute()
        {
            this.SectionType = SectionType.None;
        }

        public TypeSectionAttribute(SectionType toSectionType)
        {
            this.SectionType = toSectionType;
        }
    }
}
