/*
 * Builds a teacher, a student with a profile, and a school whose single membership links the
 * student, then wires both sides of each relationship by hand. Each object then goes through
 * data-annotation validation, the teacher is printed as text and as JSON, and a NeoClassException
 * is thrown and caught to show its title and HTTP status.
 */
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Text.Json;
using NeoClass.Domain.Enums;
using NeoClass.Domain.Exceptions;
using NeoClass.Domain.Models;

var teacher = new User("mrs.smith", UserRoles.Teacher, "chalk", null);
var student = new User("alexei", "homework", null);
// The Profile constructor does not set the user's Profile, as the JSON test shows, so it is
// assigned here.
student.Profile = new Profile(student, "Alexei Petrov", "Likes maths", 9);
var school = new Organization { Name = "Riverside School", OwnerId = teacher.Id, Owner = teacher };
var membership = new OrganizationMembership {
    Role = OrganizationRole.Member,
    UserId = student.Id,
    OrganizationId = school.Id
};
school.Members = [membership];
teacher.OwnedOrganizations.Add(school);
student.Organizations.Add(membership);

Validate(teacher);
Validate(student);
Validate(student.Profile);
Validate(school);
// A two-character username is below the tested minimum of three, so this prints a validation
// error.
Validate(new User("al", "homework", null));

Console.WriteLine(teacher);
Console.WriteLine(JsonSerializer.Serialize(teacher));

try {
    throw new NeoClassException("Not found", "No user named bob", HttpStatusCode.NotFound);
} catch (NeoClassException e) {
    // Casting the status to int prints the number beside its name, as "404 NotFound".
    Console.WriteLine($"{e.Title}: {e.Message} ({(int)e.StatusCode} {e.StatusCode})");
}

static void Validate(object obj) {
    var results = new List<ValidationResult>();
    // Passing true checks every validation attribute, not only Required, and each failure lands in
    // results.
    if (Validator.TryValidateObject(obj, new ValidationContext(obj), results, true)) {
        Console.WriteLine($"{obj.GetType().Name}: valid");
    }
    foreach (var result in results) {
        Console.WriteLine($"{obj.GetType().Name}: {result.ErrorMessage}");
    }
}
