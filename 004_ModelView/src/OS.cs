/*
 * Declares an empty class that has only a parameterless constructor and no other members.
 */
namespace ModelView
{
    public class OS
    {
        public OS() { }
    }
}
