/*
 * Site-wide roles; constructors that omit a role assign Student.
 */
namespace NeoClass.Domain.Enums;

public enum UserRoles {
    SiteAdmin,
    Teacher,
    Student,
}
