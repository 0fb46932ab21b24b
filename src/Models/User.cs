/*
 * Account record with login name, password and site role. Constructors chain to the first one,
 * filling in a new Id, the Student role and empty strings as needed. Both organization lists start
 * empty, never null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using NeoClass.Domain.Enums;

namespace NeoClass.Domain.Models;

public class User {
    /// <summary>
    /// Does not set profile.User or profile.UserId, so a passed profile stays linked to whatever
    /// user it already has.
    /// </summary>
    public User(Guid id, string username, UserRoles role, string password, Profile? profile) {
        Id = id;
        Username = username;
        Role = role;
        Password = password;
        Profile = profile;

        Organizations = [];
        OwnedOrganizations = [];
    }

    public User(string username, UserRoles role, string password, Profile? profile)
        : this(Guid.NewGuid(), username, role, password, profile) { }

    public User(string username, string password, Profile? profile)
        : this(Guid.NewGuid(), username, UserRoles.Student, password, profile) { }

    /// <summary>
    /// Username and Password start empty and fail the Required and length checks until they are
    /// set.
    /// </summary>
    public User(Profile? profile)
        : this(Guid.NewGuid(), string.Empty, UserRoles.Student, string.Empty, profile) { }

    public User() : this(Guid.NewGuid(), string.Empty, UserRoles.Student, string.Empty, null) { }

    [Required]
    public Guid Id { get; set; }

    [Required]
    [StringLength(24, MinimumLength = 3)]
    public string Username { get; set; }

    [Required]
    public UserRoles Role { get; set; }

    [Required]
    public string Password { get; set; }
    public Profile? Profile { get; set; }

    /// <summary>
    /// Left out of JSON serialization, as is OwnedOrganizations.
    /// </summary>
    [JsonIgnore]
    public List<OrganizationMembership> Organizations { get; set; }

    [JsonIgnore]
    public List<Organization> OwnedOrganizations { get; set; }

    /// <summary>
    /// Password and Profile are left out, e.g. "Id: &lt;guid&gt;, Username: ann, Role: Student".
    /// </summary>
    public override string ToString() {
        return $"{nameof(Id)}: {Id}, {nameof(Username)}: {Username}, {nameof(Role)}: {Role}";
    }
}
