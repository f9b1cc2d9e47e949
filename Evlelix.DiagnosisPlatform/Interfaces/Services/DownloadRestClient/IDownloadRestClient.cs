namespace Evlelix.DiagnosisPlatform.Interfaces.Services.DownloadRestClient
{
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;

    using Evlelix.DiagnosisPlatform.Interfaces.Services.Serialization;

    /// <summary>
    /// Defines functions that provide access to XUS Download Service functionality.
    /// </summary>
    public interface IDownloadRestClient
    {
        /// <summary>
        /// Sends a DELETE request and implicitly deserializes the content of the HTTP response into an object of type <typeparamref name="T" />.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the result.
        /// </typeparam>
        /// <param name="uri">
        /// The URI.
        /// </param>
        /// <returns>
        /// An object of type <typeparamref name="T" />.
        /// </returns>
        Task<T> DeleteAsync<T>(string uri)
            where T : class;

        /// <summary>
        /// Sends a DELETE request and explicitly deserializes the content of the HTTP response into an object of type <typeparamref name="T" />.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the result.
        /// </typeparam>
        /// <param name="uri">
        /// The URI.
        /// </param>
        /// <param name="customResponseHandler">
        /// A callback that allows the client to read the HTTP response manually.
        /// </param>
        /// <returns>
        /// An object of type <typeparamref name="T" />.
        /// </returns>
        Task<T> DeleteAsyncEx<T>(string uri, Func<HttpResponseMessage, ISerializationService, Task<T>> customResponseHandler)
            where T : class;

        /// <summary>
        /// Sends a GET request and implicitly deserializes the content of the HTTP response into an object of type <typeparamref name="T" />.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the result.
        /// </typeparam>
        /// <param name="uri">
        /// The URI.
        /// </param>
        /// <returns>
        /// An object of type <typeparamref name="T" />.
        /// </returns>
        Task<T> GetAsync<T>(string uri)
            where T : class;

        /// <summary>
        /// Sends a GET request and explicitly deserializes the content of the HTTP response into an object of type <typeparamref name="T" />.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the result.
        /// </typeparam>
        /// <param name="uri">
        /// The URI.
        /// </param>
        /// <param name="customResponseHandler">
        /// A callback that allows the client to read the HTTP response manually.
        /// </param>
        /// <returns>
        /// An object of type <typeparamref name="T" />.
        /// </returns>
        Task<T> GetAsyncEx<T>(string uri, Func<HttpResponseMessage, ISerializationService, Task<T>> customResponseHandler)
            where T : class;

        /// <summary>
        /// Sends a POST request and implicitly deserializes the content of the HTTP response into an object of type <typeparamref name="U" />.
        /// The body will be implicitly serialized as application/json.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the request body.
        /// </typeparam>
        /// <typeparam name="U">
        /// The type of the result.
        /// </typeparam>
        /// <param name="uri">
        /// The URI.
        /// </param>
        /// <param name="body">
        /// The request body.
        /// </param>
        /// <returns>
        /// An object of type <typeparamref name="U" />.
        /// </returns>
        Task<U> PostAsync<T, U>(string uri, T body)
            where T : class
            where U : class;

        /// <summary>
        /// Sends a POST request and explicitly deserializes the content of the HTTP response into an object of type <typeparamref name="U" />.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the request body.
        /// </typeparam>
        /// <typeparam name="U">
        /// The type of the result.
        /// </typeparam>
        /// <param name="uri">
        /// The URI.
        /// </param>
        /// <param name="body">
        /// The request body.
        /// </param>
        /// <param name="customResponseHandler">
        /// A callback that allows the client to read the HTTP response manually.
        /// </param>
        /// <returns>
        /// An object of type <typeparamref name="U" />.
        /// </returns>
        Task<U> PostAsyncEx<T, U>(string uri, T body, Func<HttpResponseMessage, ISerializationService, Task<U>> customResponseHandler)
            where T : class
            where U : class;
    }
}
