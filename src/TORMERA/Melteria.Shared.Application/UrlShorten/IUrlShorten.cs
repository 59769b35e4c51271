/*
 * Shortens a URL, and the tests expect null for a rejected token.
 */
namespace Melteria.Shared.UrlShorten;

public interface IUrlShorten
{
    Task<string> Shorten(string url);
}
