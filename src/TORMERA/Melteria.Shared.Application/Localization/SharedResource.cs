/*
 * An empty class that holds no members or behavior.
 */
namespace Melteria.Shared.Localization;

public class sharedResource;
