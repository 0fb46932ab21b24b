/*
 * xUnit tests that pin down the domain models' defaults, validation limits, text and JSON output,
 * and the exception's stored values. IsValid runs the same data-annotation check as the example
 * program, so each validation test depends only on the attributes on the models. The boundary
 * theories probe each length limit one character inside and one outside.
 */
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Text.Json;
using NeoClass.Domain.Enums;
using NeoClass.Domain.Exceptions;
using NeoClass.Domain.Models;

namespace NeoClass.Domain.Tests;

public class ModelTests {
    /// <summary>
    /// Validates every property attribute and discards the error list, so a test can only tell pass
    /// from fail.
    /// </summary>
    private static bool IsValid(object obj) {
        return Validator.TryValidateObject(obj, new ValidationContext(obj), [], true);
    }

    [Fact]
    public void CreatingAUserDefaultsToStudentAndKeepsWhatIsGiven() {
        var id = Guid.NewGuid();
        var teacher = new User(id, "teacher", UserRoles.Teacher, "secret", null);
        Assert.Equal((id, UserRoles.Teacher), (teacher.Id, teacher.Role));
        Assert.Equal(UserRoles.Teacher, new User("teacher", UserRoles.Teacher, "secret", null).Role);

        // All three constructor overloads are expected to default to Student with empty
        // collections.
        User[] students = [new("student", "secret", null), new((Profile?)null), new()];
        foreach (var student in students) {
            Assert.Equal(UserRoles.Student, student.Role);
            Assert.Empty(student.Organizations);
            Assert.Empty(student.OwnedOrganizations);
        }
        // Three distinct ids show that each construction produces a fresh Id.
        Assert.Equal(3, students.Select(s => s.Id).Distinct().Count());
    }

    [Fact]
    public void ToStringDescribesTheUserWithoutThePassword() {
        var user = new User("student", "secret", null);
        // The expected text lists Id, Username and Role only, so the password never appears.
        Assert.Equal($"Id: {user.Id}, Username: student, Role: Student", user.ToString());
    }

    [Fact]
    public void ProfilePointsAtItsUser() {
        var user = new User("student", "secret", null);
        var before = DateTimeOffset.UtcNow;
        var profile = new Profile(user, "Alexei Petrov", "Likes maths", 9);
        Assert.Equal(user.Id, profile.UserId);
        Assert.Same(user, profile.User);
        // Created and Updated must fall between the time taken before construction and the time
        // just after, so both are stamped at construction.
        Assert.InRange(profile.Created, before, DateTimeOffset.UtcNow);
        Assert.InRange(profile.Updated, before, DateTimeOffset.UtcNow);

        var own = new Profile();
        // A parameterless Profile still carries a User, and its UserId must equal that user's Id.
        Assert.Equal(own.User!.Id, own.UserId);
    }

    [Theory]
    [InlineData("ab", false)]
    [InlineData("abc", true)]
    [InlineData("abcdefghijklmnopqrstuvwx", true)]
    [InlineData("abcdefghijklmnopqrstuvwxy", false)]
    public void UsernameMustBeThreeToTwentyFourCharacters(string username, bool valid) {
        // The cases are 2, 3, 24 and 25 characters, so only 3 through 24 pass.
        Assert.Equal(valid, IsValid(new User(username, "secret", null)));
    }

    [Theory]
    [InlineData(5, false)]
    [InlineData(6, true)]
    [InlineData(64, true)]
    [InlineData(65, false)]
    public void ProfileNameMustBeSixToSixtyFourCharacters(int length, bool valid) {
        // Lengths 5 and 64 plus one on each side fix the limits, and an empty second string is
        // accepted.
        Assert.Equal(valid, IsValid(new Profile(new User(), new string('a', length), string.Empty, null)));
    }

    [Fact]
    public void RequiredValuesMustNotBeEmpty() {
        Assert.False(IsValid(new User("student", string.Empty, null)));
        // A default User fails validation, so at least one required value starts empty.
        Assert.False(IsValid(new User()));
        Assert.False(IsValid(new Organization { Name = string.Empty, OwnerId = Guid.NewGuid() }));
        Assert.True(IsValid(new Organization { Name = "School", OwnerId = Guid.NewGuid() }));
    }

    [Fact]
    public void FoundingAnOrganizationAndAddingAMember() {
        var teacher = new User("teacher", UserRoles.Teacher, "secret", null);
        var school = new Organization { Name = "School", OwnerId = teacher.Id };
        Assert.NotEqual(new Organization { Name = "Other", OwnerId = teacher.Id }.Id, school.Id);
        // A zero offset means Created is stamped in UTC.
        Assert.Equal(TimeSpan.Zero, school.Created.Offset);
        // Members stays null until assigned, as the example program does.
        Assert.Null(school.Members);

        var membership = new OrganizationMembership { Role = default, UserId = Guid.NewGuid(), OrganizationId = school.Id };
        // Role left at its default is expected to be Admin, so Admin is the enum's zero value.
        Assert.Equal(OrganizationRole.Admin, membership.Role);
    }

    [Fact]
    public void JsonLeavesOutTheOrganizations() {
        var user = new User("student", "secret", null);
        new Profile(user, "Alexei Petrov", "Likes maths", 9);

        using var json = JsonDocument.Parse(JsonSerializer.Serialize(user));
        // Only these five properties, in this order, are serialized, so both organization
        // collections are left out.
        Assert.Equal(["Id", "Username", "Role", "Password", "Profile"], json.RootElement.EnumerateObject().Select(p => p.Name));
        // Profile serializes as null because building a Profile does not link it back to the user.
        Assert.Equal(JsonValueKind.Null, json.RootElement.GetProperty("Profile").ValueKind);
    }

    [Fact]
    public void ExceptionKeepsTitleMessageAndStatus() {
        var inner = new InvalidOperationException();
        var error = new NeoClassException("Not found", "No such user", inner, HttpStatusCode.NotFound);
        Assert.Equal(("Not found", "No such user", HttpStatusCode.NotFound), (error.Title, error.Message, error.StatusCode));
        Assert.Same(inner, error.InnerException);

        var plain = new NeoClassException("Bad", "Bad input", HttpStatusCode.BadRequest);
        Assert.Equal(("Bad", "Bad input", HttpStatusCode.BadRequest), (plain.Title, plain.Message, plain.StatusCode));

        var empty = new NeoClassException();
        // The parameterless constructor leaves Title null and StatusCode at zero.
        Assert.Equal((null, (HttpStatusCode)0), (empty.Title, empty.StatusCode));
    }
}
