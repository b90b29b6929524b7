/*
 * IFruitRepo implementation with no members; Ninject binds it for IFruitRepo.
 */
using System.Web;

namespace Sample.Models
{
    public class FruitRepo : IFruitRepo
    {
    }
}
