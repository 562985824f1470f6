using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace Garvanex.Infrastructure.Misc
{
    /// <summary>
    /// Reads properties out of selector expressions such as x => x.Name or x => x.Settings.Name.
    /// </summary>
    public static class ReflectionHelpers
    {
        /// <summary>
        /// The property the selector ends on.
        /// </summary>
        public static PropertyInfo GetPropertyInfo<T, TProperty>(Expression<Func<T, TProperty>> propertySelector)
        {
            var property = GetMemberExpression(propertySelector.Body)?.Member as PropertyInfo;

            if (property == null)
            {
                throw new ArgumentException("The body must be a property expression");
            }

            return property;
        }

        /// <summary>
        /// The dotted path from the parameter to the property, for example "Settings.Name".
        /// </summary>
        public static string GetPropertyPath<T, TProperty>(Expression<Func<T, TProperty>> propertySelector)
        {
            var names = new List<string>();

            for (var member = GetMemberExpression(propertySelector.Body); member != null; member = GetMemberExpression(member.Expression))
            {
                names.Insert(0, member.Member.Name);
            }

            if (names.Count == 0)
            {
                throw new ArgumentException("The body must be a member expression");
            }

            return string.Join(".", names);
        }

        private static MemberExpression GetMemberExpression(Expression expression)
        {
            // A value-type property read as object arrives wrapped in a conversion.
            if (expression is UnaryExpression unary && unary.NodeType == ExpressionType.Convert)
            {
                expression = unary.Operand;
            }

            return expression as MemberExpression;
        }
    }
}
