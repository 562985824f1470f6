/*
 * Tests DataErrorInfoHandler. PasswordModel registers one error function per property name, where
 * null means no error, and passes every validity result the handler reports into the Validity list
 * through IsValidHandler. The tests then check both the error text for a property and when the
 * overall validity was reported.
 */
using System.Collections.Generic;
using VELMERIX.Controls;
using Xunit;

namespace VELMERIX.Tests.Controls
{
    public class DataErrorInfoHandlerTests
    {
        class PasswordModel
        {
            public readonly DataErrorInfoHandler Handler = new DataErrorInfoHandler();
            public readonly List<bool> Validity = new List<bool>();

            public PasswordModel()
            {
                Handler.RegisterHandler(nameof(Password), () => string.IsNullOrEmpty(Password) ? "empty" : null);
                Handler.RegisterHandler(nameof(Repeated), () => Password != Repeated ? "mismatch" : null);
                Handler.IsValidHandler = Validity.Add;
            }

            public string Password { get; set; }
            public string Repeated { get; set; }
        }

        [Fact]
        public void ValidOnlyWhenEveryRegisteredPropertyPasses()
        {
            var model = new PasswordModel { Repeated = "secret" };

            // Password is still null, so the object is invalid even though Repeated is set.
            Assert.False(model.Handler.IsValid);
            Assert.Equal("empty", model.Handler.CheckError("Password"));

            model.Password = "secret";
            Assert.Null(model.Handler.CheckError("Password"));
            Assert.True(model.Handler.IsValid);

            // A check of one property reports the validity of all of them.
            model.Repeated = "other";
            Assert.Null(model.Handler.CheckError("Password"));
            // There is one entry per CheckError call, and reading IsValid adds none. At the first
            // call Password was empty, at the second both values matched, at the third Repeated
            // differed.
            Assert.Equal(new[] { false, true, false }, model.Validity);
        }

        [Fact]
        public void PropertyWithoutHandlerHasNoError()
        {
            var model = new PasswordModel();

            // A name with no registered function gives no error, yet the call still reports the
            // overall validity, which is false because Password is null.
            Assert.Null(model.Handler.CheckError("Title"));
            Assert.Equal(new[] { false }, model.Validity);
        }
    }
}
