/*
 * Generic result row pairing an identifier and name with two integer counts.
 */
namespace LicenseActivationManager.Application.Common.Filtering;

public class GroupDto<T>
{
    public T Id { get; set; } = default!;
    public string Name { get; set; } = default!;
    public int Count { get; set; }
    public int Total { get; set; }
}
