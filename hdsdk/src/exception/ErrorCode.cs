/*
 * Contract for types that report their error as an integer number.
 */
namespace com.pribeto.hdsdk.exception
{
    public interface ErrorCode
    {
        int getErrorNum();
    }
}
