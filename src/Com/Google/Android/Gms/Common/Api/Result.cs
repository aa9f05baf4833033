/*
 * Contract for an API result that exposes its status through getStatus.
 */
namespace Com.Google.Android.Gms.Common.Api {
public interface Result {
    Status getStatus();
}
}
