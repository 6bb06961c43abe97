/*
 * Lifecycle marks for a record; ClassOffice sets Current and Deleted.
 */
namespace BaseClassLibrary
{
    public enum State
    {
        New,
        Deleted,
        Current
    }
}
