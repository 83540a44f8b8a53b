/*
 * Applies string-driven filtering to IQueryable sources by building expression trees from property
 * names. Searches become string StartsWith, EndsWith or Contains predicates, orderings become
 * OrderBy/ThenBy keys, and pagination becomes Skip/Take. AddFiltering applies these three in that
 * order, so paging acts on the searched and sorted set. Property names may be dotted paths that
 * walk nested properties.
 */
using System.Linq.Expressions;
using System.Reflection;
using LicenseActivationManager.Application.Common.Filtering;

namespace LicenseActivationManager.Application.Common.Extensions;

internal static class QueryableExtensions
{
    private const char PropertySeparator = '.';
    private const char SearchTypeIndicatorCharacter = '%';

    /// <summary>
    /// Adds the predicate only when the condition is true; otherwise the query is returned
    /// unchanged.
    /// </summary>
    public static IQueryable<T> WhereIf<T>(this IQueryable<T> query, bool condition, Expression<Func<T, bool>> where)
    {
        return condition ? query.Where(where) : query;
    }

    public static IQueryable<T> AddSearching<T>(this IQueryable<T> query, IEnumerable<SearchFilter> searchFilters)
    {
        foreach (SearchFilter searchFilter in searchFilters)
        {
            // A value of exactly "%" counts as match-all and adds no condition. An empty value is
            // not skipped and becomes Contains(""). Every other filter adds its own Where, so all
            // filters must match.
            if (!(searchFilter.Value.Length == 1 && searchFilter.Value[0] == SearchTypeIndicatorCharacter))
            {
                Expression<Func<T, bool>> propertyExpressionSearch = GetPropertyExpressionSearch<T>(searchFilter.PropertyName, searchFilter.Value);
                query = query.Where(propertyExpressionSearch);
            }
        }

        return query;
    }

    public static IQueryable<T> AddPagination<T>(this IQueryable<T> query, PageFilter pagefilter)
    {
        // Page is 1-based: page 3 with size 20 skips 40 items and takes 20.
        return query.Skip((pagefilter.Page - 1) * pagefilter.PageSize).Take(pagefilter.PageSize);
    }

    /// <summary>
    /// The first filter calls OrderBy or OrderByDescending, each later one ThenBy or
    /// ThenByDescending, so later filters break ties of the earlier ones.
    /// </summary>
    public static IQueryable<T> AddOrdering<T>(this IQueryable<T> query, IEnumerable<OrderFilter> orderFilters)
    {
        var isFirst = true;
        foreach (OrderFilter orderFilter in orderFilters)
        {
            Expression<Func<T, object>> propertyExpression = GetPropertyExpression<T>(orderFilter.PropertyName);
            query = isFirst
                ? (orderFilter.IsAscending ? query.OrderBy(propertyExpression) : query.OrderByDescending(propertyExpression))
                : (orderFilter.IsAscending ? ((IOrderedQueryable<T>)query).ThenBy(propertyExpression) : ((IOrderedQueryable<T>)query).ThenByDescending(propertyExpression));
            isFirst = false;
        }

        return query;
    }

    public static IQueryable<T> AddFiltering<T>(this IQueryable<T> query, Filter filter)
    {
        return query.AddSearching(filter.Searching).AddOrdering(filter.Ordering).AddPagination(filter.Pagination);
    }

    /// <summary>
    /// Builds x =&gt; (object)x.A.B from a property path. The Convert to object lets value-type
    /// keys fit Func&lt;TModel, object&gt;.
    /// </summary>
    private static Expression<Func<TModel, object>> GetPropertyExpression<TModel>(string propertyName)
    {
        ParameterExpression parameterExpression = Expression.Parameter(typeof(TModel));
        MemberExpression memberExpression = null;
        // A name without a dot goes directly to Expression.Property, which throws
        // ArgumentException if the property does not exist. A dotted name fails instead with the
        // InvalidOperationException below, naming the missing part.
        if (!propertyName.Contains('.'))
        {
            memberExpression = Expression.Property(parameterExpression, propertyName);
        }
        else
        {
            Expression left = parameterExpression;
            Type type = typeof(TModel);
            string[] array = propertyName.Split('.');
            foreach (string text in array)
            {
                // Each part is looked up as a public instance property on the type reached so far.
                // For example, "Customer.Name" finds Customer on TModel, then Name on Customer's
                // type.
                PropertyInfo property = type.GetProperty(text, BindingFlags.Instance | BindingFlags.Public);
                if (property == null)
                {
                    throw new InvalidOperationException("Unable to find property for property name part '" + text + "' !");
                }

                memberExpression = Expression.Property(left, text);
                left = memberExpression;
                type = property.PropertyType;
            }
        }

        return Expression.Lambda<Func<TModel, object>>(Expression.Convert(memberExpression, typeof(object)), parameterExpression);
    }

    /// <summary>
    /// Walks the path as GetPropertyExpression does. The final property must be a string, because a
    /// string method is called on it, and Expression.Call throws otherwise.
    /// </summary>
    private static Expression<Func<TModel, bool>> GetPropertyExpressionSearch<TModel>(string propertyName, string searchString)
    {
        ParameterExpression parameterExpression = Expression.Parameter(typeof(TModel));
        MemberExpression memberExpression = null;
        if (!propertyName.Contains('.'))
        {
            memberExpression = Expression.Property(parameterExpression, propertyName);
        }
        else
        {
            Expression left = parameterExpression;
            Type type = typeof(TModel);
            string[] array = propertyName.Split('.');
            foreach (string text in array)
            {
                PropertyInfo property = type.GetProperty(text, BindingFlags.Instance | BindingFlags.Public);
                if (property == null)
                {
                    throw new InvalidOperationException("Unable to find property for property name part '" + text + "' !");
                }

                memberExpression = Expression.Property(left, text);
                left = memberExpression;
                type = property.PropertyType;
            }
        }

        MethodInfo methodInfoBySearchString = GetMethodInfoBySearchString(searchString, out var newSearchString);
        // The search text is read as the Value field of a constant holder object, so the predicate
        // contains a member access instead of a literal string constant.
        MemberExpression arg = Expression.PropertyOrField(Expression.Constant(new HoldPropertyValue<string>
        {
            Value = newSearchString
        }), "Value");
        return Expression.Lambda<Func<TModel, bool>>(
            Expression.Call(memberExpression, methodInfoBySearchString, arg), parameterExpression);
    }

    /// <summary>
    /// A leading or trailing % selects the method and is stripped. "abc" and "%abc%" give
    /// Contains("abc"), "%abc" gives EndsWith("abc"), and "abc%" gives StartsWith("abc"). Only one
    /// % is removed from each end; a % in the middle stays literal, and "%%" becomes Contains("").
    /// </summary>
    private static MethodInfo GetMethodInfoBySearchString(string searchString, out string newSearchString)
    {
        var startsWithWildcard = searchString.StartsWith(SearchTypeIndicatorCharacter);
        var endsWithWildcard = searchString.EndsWith(SearchTypeIndicatorCharacter);
        
        string methodName;
        if (!startsWithWildcard && !endsWithWildcard)
        {
            methodName = "Contains";
            newSearchString = searchString;
        }
        else if (startsWithWildcard && endsWithWildcard)
        {
            methodName = "Contains";
            newSearchString = searchString.Remove(0, 1);
            newSearchString = newSearchString.Remove(newSearchString.Length - 1, 1);
        }
        else if (startsWithWildcard)
        {
            methodName = "EndsWith";
            newSearchString = searchString.Remove(0, 1);
        }
        else
        {
            methodName = "StartsWith";
            newSearchString = searchString.Remove(searchString.Length - 1, 1);
        }

        // Asking for a single string parameter picks the string-argument overload rather than the
        // char or StringComparison ones.
        return typeof(string).GetMethod(methodName, [typeof(string)]);
    }

    private sealed class HoldPropertyValue<T>
    {
        public T Value;
    }
}
