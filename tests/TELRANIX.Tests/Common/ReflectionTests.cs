/*
 * Exercises ReflectionHelper on the small Person class: property access by name, method calls,
 * instantiation and interface checks. It also checks SerializationHelper's round trip through a
 * temporary file. Person has a parameterless constructor and a string constructor so that both
 * instantiation paths can be tried.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using TELRANIX.Common;
using Xunit;

namespace TELRANIX.Tests.Common
{
    /// <summary>
    /// Test subject for the helpers, with two public properties, a one-argument method and two
    /// constructors whose signatures Instantiate chooses between.
    /// </summary>
    public class Person
    {
        public string Name { get; set; }
        public int Age { get; set; }

        public Person() { }
        public Person(string name) { Name = name; }

        public string Greet(string greeting) { return greeting + " " + Name; }
    }

    public class ReflectionTests
    {
        [Fact]
        public void GetsSetsAndInvokesByName()
        {
            Person person = new Person("Ali");
            ReflectionHelper.SetPropertyValue(person, "Age", 30);
            Assert.Equal(30, person.Age);
            Assert.Equal("Ali", ReflectionHelper.GetPropertyValue(person, "Name"));
            Assert.Equal("Salam Ali", ReflectionHelper.InvokeMethod(person, "Greet", "Salam"));
        }

        [Fact]
        public void NamesTheMissingProperty()
        {
            ArgumentException ex = Assert.Throws<ArgumentException>(
                () => ReflectionHelper.GetPropertyValue(new Person(), "Height"));
            Assert.Equal("propertyName", ex.ParamName);
            // The message starts with the missing name and ParamName names the helper's own
            // argument, so a caller can tell which lookup failed.
            Assert.StartsWith("Property 'Height' was not found.", ex.Message);
            Assert.Throws<ArgumentException>(() => ReflectionHelper.SetPropertyValue(new Person(), "Height", 1));
        }

        [Fact]
        public void InstantiatesByNameAndConstructor()
        {
            string typeName = typeof(Person).AssemblyQualifiedName;
            Assert.IsType<Person>(ReflectionHelper.Instantiate(typeName));
            Person named = (Person)ReflectionHelper.Instantiate(typeName, new[] { typeof(string) }, "Sara");
            Assert.Equal("Sara", named.Name);
            // An unknown type name surfaces as TypeLoadException rather than as a null result.
            Assert.Throws<TypeLoadException>(() => ReflectionHelper.Instantiate("No.Such.Type"));
        }

        [Fact]
        public void ChecksImplementedInterfaces()
        {
            Assert.True(ReflectionHelper.ImplementsInterface(new List<int>(), typeof(ICollection)));
            Assert.False(ReflectionHelper.ImplementsInterface(new Person(), typeof(IDisposable)));
        }

        [Fact]
        public void SerializesAnObjectToAFileAndBack()
        {
            string path = Path.GetTempFileName();
            try
            {
                SerializationHelper.Serialize(new Person("Reza") { Age = 41 }, path);
                Person back = SerializationHelper.Deserialize<Person>(path);
                Assert.Equal("Reza", back.Name);
                Assert.Equal(41, back.Age);
            }
            finally
            {
                // GetTempFileName creates a real file on each call, so the file is removed here
                // even when an assertion fails.
                File.Delete(path);
            }
        }
    }
}
