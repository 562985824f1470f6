using System;

namespace VELMERIX.Application.Services.Resources
{
    /// <summary>
    /// Class of reserved Guids representing Object Identifiers for External Service criteria fields.
    /// </summary>
    public static class ExternalServiceCriteriaObjectIdentifiers
    {
        /// <summary>
        /// The Object Identifier corresponding to the <see cref="ExternalServiceCriteria.Class"/>
        /// field for Images.
        /// </summary>
        public static Guid Image = new Guid("b88ff875-0f5f-4c7d-9a08-096a60215db9");

        /// <summary>
        /// The Object Identifier corresponding to the <see cref="ExternalServiceCriteria.Class"/>
        /// field for Value Lists.
        /// </summary>
        public static Guid ValueList = new Guid("d94f3b85-b23d-4413-8cda-7583682c32f2");
    }
}
