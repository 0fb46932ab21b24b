/*
 * User profile, holding display name, bio and optional grade, tied to a user by UserId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace NeoClass.Domain.Models;

public class Profile {
    /// <summary>
    /// UserId is copied from user.Id here, so reassigning User later does not update it.
    /// </summary>
    public Profile(User user, string name, string bio, uint? grade) {
        Id = Guid.NewGuid();
        UserId = user.Id;
        Name = name;
        Bio = bio;
        Grade = grade;
        Created = DateTimeOffset.UtcNow;
        Updated = DateTimeOffset.UtcNow;

        User = user;
    }

    /// <summary>
    /// Links to a newly created placeholder User with its own new Id.
    /// </summary>
    public Profile() : this(new(), string.Empty, null, null) { }

    [Required]
    public Guid Id { get; set; }

    [ForeignKey(nameof(User))]
    public Guid UserId { get; set; }

    /// <summary>
    /// Validation accepts names of 6 to 64 characters, so the empty default fails it.
    /// </summary>
    [Required]
    [StringLength(64, MinimumLength = 6)]
    public string Name { get; set; }

    public string? Bio { get; set; }

    public uint? Grade { get; set; }

    [Required]
    public DateTimeOffset Created { get; set; }

    [Required]
    public DateTimeOffset Updated { get; set; }

    public User? User { get; set; }
}
