/*
 * Organization record, with data annotations for validation and persistence mapping, linking an
 * owner to memberships. Id and both timestamps get values on construction.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace NeoClass.Domain.Models;

public class Organization {
    [Required]
    public Guid Id { get; set; } = Guid.NewGuid();

    [Required]
    public required string Name { get; set; }

    [Required]
    public DateTimeOffset Created { get; set; } = DateTimeOffset.UtcNow;
    [Required]
    public DateTimeOffset Updated { get; set; } = DateTimeOffset.UtcNow;

    public string? Address { get; set; } = null;

    /// <summary>
    /// OwnerId is required at initialization even if Owner is left null.
    /// </summary>
    [ForeignKey(nameof(Owner))]
    public required Guid OwnerId { get; set; }
    public User? Owner { get; set; } = null;
    public List<OrganizationMembership>? Members { get; set; }
}
