/*
 * Join record tying one user to one organization with a role; Id is generated on construction.
 */
using NeoClass.Domain.Enums;

namespace NeoClass.Domain.Models;

public class OrganizationMembership {
    public Guid Id { get; set; } = Guid.NewGuid();
    public required OrganizationRole Role { get; set; }
    public required Guid UserId { get; set; }
    public required Guid OrganizationId { get; set; }
    public User? User { get; set; }
    public Organization? Organization { get; set; }
}
