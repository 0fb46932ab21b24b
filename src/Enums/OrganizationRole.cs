/*
 * Membership roles a user can hold inside one organization.
 */
namespace NeoClass.Domain.Enums;

public enum OrganizationRole {
    Admin,
    Member
}
