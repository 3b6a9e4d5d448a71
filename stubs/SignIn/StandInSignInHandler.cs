// Stand-in for the sign-in server (the identity and account modules), which is not rebuilt here.
// It reads "Authorization: Bearer <token>" and finds the user in the configuration section
// "StandInUsers" (Token, Id, TenantId, Roles); no token or an unknown one stays anonymous.
using System.Linq;
using System.Security.Claims;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Volo.Abp.Authorization;

namespace SignIn;

/// <summary>
/// Signs in the configured user whose token the request carries.
/// </summary>
public class StandInSignInHandler : AuthenticationHandler<AuthenticationSchemeOptions>
{
    public const string SchemeName = "Bearer";

    private readonly IConfiguration _configuration;

    public StandInSignInHandler(IOptionsMonitor<AuthenticationSchemeOptions> options, ILoggerFactory logger,
        UrlEncoder encoder, IConfiguration configuration)
        : base(options, logger, encoder)
    {
        _configuration = configuration;
    }

    protected override Task<AuthenticateResult> HandleAuthenticateAsync()
    {
        var header = Request.Headers.Authorization.ToString();
        if (!header.StartsWith(SchemeName + " "))
        {
            return Task.FromResult(AuthenticateResult.NoResult());
        }

        var token = header[(SchemeName.Length + 1)..].Trim();
        var user = _configuration.GetSection("StandInUsers").GetChildren().FirstOrDefault(u => u["Token"] == token);
        if (user == null)
        {
            return Task.FromResult(AuthenticateResult.NoResult());
        }

        var claims = user.GetSection("Roles").GetChildren().Select(r => new Claim(ClaimTypes.Role, r.Value!))
            .Append(new Claim(ClaimTypes.NameIdentifier, user["Id"]!));
        if (!string.IsNullOrEmpty(user["TenantId"]))
        {
            claims = claims.Append(new Claim(AbpAuthorizationModule.TenantIdClaimType, user["TenantId"]!));
        }

        var principal = new ClaimsPrincipal(new ClaimsIdentity(claims, SchemeName));
        return Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(principal, SchemeName)));
    }
}
