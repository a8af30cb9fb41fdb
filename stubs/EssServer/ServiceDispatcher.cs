// Stand-in for the company's ESS server: maps {Service}/{Operation} to the service classes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EssServer
{
    /// <summary>
    /// Marks an operation that runs without a session (before login).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class PreLoginAttribute : Attribute
    {
    }

    /// <summary>
    /// Base of every service class: a class EssServer.Services.{Service}Service answers
    /// {Service}/{Operation} with its public method {Operation}.
    /// </summary>
    public abstract class ServiceBase
    {
        protected ServiceBase(EssData data)
        {
            Data = data;
        }

        protected EssData Data { get; }

        static readonly string[] IsoDateFormats = { "yyyy-MM-dd", "yyyyMMdd", "yyyy-MM-ddTHH:mm", "yyyy-MM-ddTHH:mm:ss" };

        /// <summary>
        /// The day of a date parameter as the app sends it: ISO, else in the session's culture
        /// (a shift's date.ToShortDateString(): "12/14/2026" for "en").
        /// </summary>
        protected DateTime ParseDate(ActiveSession session, string date)
        {
            if (DateTime.TryParseExact(date, IsoDateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime iso))
                return iso.Date;

            return DateTime.Parse(date, CultureInfo.GetCultureInfo(Data.ResolveCulture(session?.Culture))).Date;
        }
    }

    /// <summary>
    /// Binds each method parameter to the body property of the same name (case-insensitive); a
    /// missing one gets its default. A parameter of type ActiveSession gets the caller's session,
    /// found by body.session.SessionKey: every operation not marked [PreLogin] answers 401 when it
    /// is unknown or expired. The result goes back as Newtonsoft JSON; void answers an empty 200.
    /// </summary>
    public class ServiceDispatcher
    {
        readonly EssData data;
        readonly Dictionary<string, (object Service, MethodInfo Method)> operations = new Dictionary<string, (object, MethodInfo)>(StringComparer.OrdinalIgnoreCase);

        public ServiceDispatcher(EssData data)
        {
            this.data = data;

            foreach (Type type in typeof(ServiceDispatcher).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(ServiceBase)) && !t.IsAbstract))
            {
                object service = Activator.CreateInstance(type, data);
                string serviceName = type.Name.Substring(0, type.Name.Length - "Service".Length);

                foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(m => !m.IsSpecialName))
                    operations[serviceName + "/" + method.Name] = (service, method);
            }
        }

        public async Task Handle(HttpContext context, string service, string operation)
        {
            if (!operations.TryGetValue(service + "/" + operation, out var target))
            {
                context.Response.StatusCode = StatusCodes.Status404NotFound;
                return;
            }

            string body = await new StreamReader(context.Request.Body).ReadToEndAsync();
            int status;
            string reply;

            try
            {
                reply = Run(target.Service, target.Method, string.IsNullOrWhiteSpace(body) ? new JObject() : JObject.Parse(body), out status);
            }
            catch (Exception e) when (e is JsonException || e is FormatException || e is ArgumentException)
            {
                status = StatusCodes.Status400BadRequest;
                reply = e.Message;
            }

            context.Response.StatusCode = status;
            if (reply != null)
            {
                context.Response.ContentType = status == StatusCodes.Status200OK ? "application/json" : "text/plain";
                await context.Response.WriteAsync(reply);
            }
        }

        string Run(object service, MethodInfo method, JObject arguments, out int status)
        {
            lock (data)
            {
                ActiveSession session = null;
                if (!method.IsDefined(typeof(PreLoginAttribute)))
                {
                    session = data.Sessions.Find((string)(arguments.GetValue("session", StringComparison.OrdinalIgnoreCase) as JObject)?["SessionKey"]);
                    if (session == null)
                    {
                        status = StatusCodes.Status401Unauthorized;
                        return "Session expired or not valid.";
                    }
                }

                object[] values = method.GetParameters().Select(p => Bind(p, arguments, session)).ToArray();
                object result = method.Invoke(service, values);

                status = StatusCodes.Status200OK;
                return method.ReturnType == typeof(void) ? null : JsonConvert.SerializeObject(result);
            }
        }

        static object Bind(ParameterInfo parameter, JObject arguments, ActiveSession session)
        {
            if (parameter.ParameterType == typeof(ActiveSession))
                return session;

            JToken token = arguments.GetValue(parameter.Name, StringComparison.OrdinalIgnoreCase);
            if (token != null && token.Type != JTokenType.Null)
                return token.ToObject(parameter.ParameterType);

            return parameter.ParameterType.IsValueType ? Activator.CreateInstance(parameter.ParameterType) : null;
        }
    }
}
