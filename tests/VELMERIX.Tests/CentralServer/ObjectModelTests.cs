/*
 * Checks how CSException maps ServerErrorCode values to success or failure and to message text. It
 * also checks that the library's internal registry finds, for each object type, a parser whose
 * CreateList builds a list of that type's objects; reflection is used because the registry is
 * internal.
 */
using System.Collections.Generic;
using System.Reflection;
using CentralServer;
using Xunit;

namespace VELMERIX.Tests.CentralServer
{
    public class ObjectModelTests
    {
        [Fact]
        public void AFailedServerCodeThrowsWithItsCodeAndName()
        {
            // The message is the enum member's name, and ErrorCode keeps the code as an int.
            var e = Assert.Throws<CSException>(() => CSException.ThrowIfFailed(ServerErrorCode.E_LICENSE_IS_EXPIRED));

            Assert.Equal((int)ServerErrorCode.E_LICENSE_IS_EXPIRED, e.ErrorCode);
            Assert.Equal("E_LICENSE_IS_EXPIRED", e.Message);
        }

        [Fact]
        public void SuccessCodesIncludingPositiveOnesDoNotThrow()
        {
            CSException.ThrowIfFailed(ServerErrorCode.OK);
            // S_RECORD_LIMIT_EXCEEDED counts as success, just as OK does, so ThrowIfFailed returns
            // without throwing.
            CSException.ThrowIfFailed(ServerErrorCode.S_RECORD_LIMIT_EXCEEDED);

            Assert.True(CSException.Succeeded((int)ServerErrorCode.S_RECORD_LIMIT_EXCEEDED));
            Assert.True(CSException.Failed(ServerErrorCode.E_TIMEOUT));
        }

        [Fact]
        public void TheHexadecimalCodeFollowsTheTextOnRequestAndStandsAloneWithoutText()
        {
            // With true, the code in 0x form with eight uppercase hex digits follows the name in
            // parentheses. A code with no enum member gives that hex text alone.
            Assert.Equal("E_TFA_INVALID_CODE (0x813600AA)", CSException.GetErrorMessage(ServerErrorCode.E_TFA_INVALID_CODE, true));
            Assert.Equal("0x81370FFF", CSException.GetErrorMessage(unchecked((int)0x81370FFF)));
        }

        [Fact]
        public void TheListParsersAreFoundUnderTheTypeOfTheObjectsTheyRead()
        {
            // The registry is internal: its lookup is reached as the library's own code reaches it.
            MethodInfo findParser = typeof(User).Assembly.GetType("CentralServer.ObjectListDataParsers").GetMethod("FindParser", BindingFlags.NonPublic | BindingFlags.Static);
            object CreateList(CSObjectTypes type)
            {
                object parser = findParser.Invoke(null, new object[] { type });
                // The parser comes back as object, so its CreateList is found by name on its
                // runtime type.
                return parser.GetType().GetMethod("CreateList").Invoke(parser, null);
            }

            Assert.IsType<List<ExternalDatabase>>(CreateList(CSObjectTypes.ExternalDatabase));
            Assert.IsType<List<Variable>>(CreateList(CSObjectTypes.Variable));
        }
    }
}
