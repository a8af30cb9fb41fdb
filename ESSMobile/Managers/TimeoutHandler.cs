/*
 * Applies a timeout to each outgoing HTTP request. A request's own timeout comes from GetTimeout;
 * when that is null, DefaultTimeout of ten minutes applies. The timeout is linked to the caller's
 * token, so either one cancels the send. An infinite timeout sends with the caller's token alone.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace ESSMobile.Managers
{
    internal class TimeoutHandler : DelegatingHandler
    {
        public TimeSpan DefaultTimeout { get; set; } = TimeSpan.FromMinutes(10);

        protected async override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // The using statement disposes the linked source once the send completes; a null
            // source is allowed here.
            using (var cts = GetCancellationTokenSource(request, cancellationToken))
            {
                // Uses the caller's token when no linked source was made.
                return await base.SendAsync(request, cts?.Token ?? cancellationToken);
            }
        }

        private CancellationTokenSource GetCancellationTokenSource(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var timeout = request.GetTimeout() ?? DefaultTimeout;
            if (timeout == Timeout.InfiniteTimeSpan)
            {
                // No need to create a CTS if there's no timeout
                return null;
            }
            else
            {
                var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
                // For a 30-second timeout, the token cancels after 30 seconds, or sooner if the
                // caller's token is cancelled first.
                cts.CancelAfter(timeout);
                return cts;
            }
        }
    }
}
