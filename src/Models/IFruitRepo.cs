/*
 * Declares an interface with no members, so implementing it requires nothing.
 */
using System.Web;

namespace Sample.Models
{
    public interface IFruitRepo
    {
    }
}
