/*
 * Empty class that has only a parameterless constructor.
 */
namespace pellavel.Module.pub
{
    public class ZPUtilsaudFZMB
    {
        public ZPUtilsaudFZMB()
        {

        }
    }
}
