/*
 * Declares an empty class in the Business namespace, with no members.
 */
namespace Business
{
    public class AuthenticationProvider
    {
    }
}
