/*
 * Builds the reply body for front-end form posts through factory methods. The factories cover
 * success with a message and optional payload, a general error message, one property error, or a
 * list of property errors. Because the constructor is private, every instance passes the argument
 * checks of its factory.
 */
namespace LicenseActivationManager.Web.Library
{
    public class FrontendFormResponse
    {
        public bool Success { get; private set; }
        public string? Message { get; private set; }
        public IEnumerable<KeyValuePair<string, string>> ValidationErrors { get; private set; }
        public object? Response { get; private set; }

        /// <summary>
        /// ValidationErrors is never null: a missing list becomes an empty one, so the client can
        /// always iterate it.
        /// </summary>
        private FrontendFormResponse(bool success, string? message, IEnumerable<KeyValuePair<string, string>>? validationErrors, object? response)
        {
            this.Success = success;
            this.Message = message;
            this.ValidationErrors = validationErrors ?? new List<KeyValuePair<string, string>>();
            this.Response = response;
        }

        /// <summary>
        /// Success replies require a non-empty message, which ThrowIfNullOrEmpty enforces with an
        /// exception.
        /// </summary>
        public static FrontendFormResponse Ok(string message)
        {
            ArgumentException.ThrowIfNullOrEmpty(message, nameof(message));

            return new FrontendFormResponse(true, message, null, null);
        }

        /// <summary>
        /// The payload travels in Response alongside the message, for example a created record's
        /// data.
        /// </summary>
        public static FrontendFormResponse Ok(object response, string message)
        {
            ArgumentNullException.ThrowIfNull(response, nameof(response));
            ArgumentException.ThrowIfNullOrEmpty(message, nameof(message));

            return new FrontendFormResponse(true, message, null, response);
        }

        public static FrontendFormResponse Error(string message)
        {
            ArgumentException.ThrowIfNullOrEmpty(message, nameof(message));

            return new FrontendFormResponse(false, message, null, null);
        }

        /// <summary>
        /// Property errors carry no Message; the text sits in the single key/value pair, for
        /// example ("Email", "Already in use").
        /// </summary>
        public static FrontendFormResponse PropertyError(string propertyName, string message)
        {
            ArgumentException.ThrowIfNullOrEmpty(propertyName, nameof(propertyName));
            ArgumentException.ThrowIfNullOrEmpty(message, nameof(message));

            var propertyError = new KeyValuePair<string, string>(propertyName, message);

            return new FrontendFormResponse(false, null, [propertyError], null);
        }

        /// <summary>
        /// An empty list is rejected, so an error reply always names at least one property.
        /// </summary>
        public static FrontendFormResponse PropertyErrors(IEnumerable<KeyValuePair<string, string>> propertyErrors)
        {
            ArgumentNullException.ThrowIfNull(propertyErrors, nameof(propertyErrors));
            if (!propertyErrors.Any())
            {
                throw new ArgumentException("At least one property error is required !", nameof(propertyErrors));
            }

            // The sequence is stored as passed, so a lazily built sequence is enumerated again
            // each time ValidationErrors is read.
            return new FrontendFormResponse(false, null, propertyErrors, null);
        }
    }
}
