#pragma warning disable

using System;

/// <summary>
/// Build-time information emitted via MSBuild.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("Nerdbank.GitVersioning.Tasks", "3.9.50.28654")]
[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
internal static class ThisAssembly
{
    /// <summary>
    /// The build configuration as specified by the current MSBuild configuration.
    /// </summary>
    internal const string AssemblyConfiguration = "Release";

    /// <summary>
    /// The version as embedded in the assembly file.
    /// </summary>
    internal const string AssemblyFileVersion = "1.0.33.48345";

    /// <summary>
    /// The full version as embedded in the assembly informational version attribute.
    /// </summary>
    internal const string AssemblyInformationalVersion = "1.0.33+bcd913ced1";

    /// <summary>
    /// The name of the assembly as decorated by the AssemblyTitle attribute.
    /// </summary>
    internal const string AssemblyName = "Resto.Front.Api.RoundingUAPlugin";

    /// <summary>
    /// The title of the assembly as decorated by the AssemblyTitle attribute.
    /// </summary>
    internal const string AssemblyTitle = AssemblyName;

    /// <summary>
    /// The version as embedded in the assembly file.
    /// </summary>
    internal const string AssemblyVersion = "1.0.0.0";

    /// <summary>
    /// The full Git commit hash of the latest commit at the time of build.
    /// </summary>
    /// <remarks>
    /// For projects with source in a Git repository, this is the full commit hash.
    /// For other projects, this is the empty string.
    /// </remarks>
    internal const string GitCommitId = "bcd913ced103b3bad1abb439f85ba29431db380e";

    /// <summary>
    /// A value indicating whether the current version identified by Git is either a prerelease or
    /// has commits beyond the official release version tag/marker.
    /// </summary>
    internal const bool IsPrerelease = false;

    /// <summary>
    /// The namespace that should encompass all declarations. It is based on the name of the current project.
    /// Illegal characters in the project name are removed and other segments are capitalized.
    /// </summary>
    internal const string RootNamespace = "Resto.Front.Api.RoundingUAPlugin";

    /// <summary>
    /// The date and time the merged author date of the Git commit formatted with the "u" format for DateTimeOffset.
    /// </summary>
    /// <remarks>
    /// <para>Format strings: https://docs.microsoft.com/dotnet/standard/base-types/standard-date-and-time-format-strings</para>
    /// For projects with source in a Git repository, the format is: "2026-01-20 08:15:28Z".
    /// For other projects, this is the empty string.
    /// </remarks>
    internal static readonly DateTime GitCommitAuthorDate = new DateTime(639117634280000000L, DateTimeKind.Utc);

    /// <summary>
    /// The date and time the committer date of the Git commit formatted with the "u" format for DateTimeOffset.
    /// Falls back onto <see cref="GitCommitAuthorDate"/> when <see cref="IsPrerelease"/> is <see langword="true"/>.
    /// </summary>
    /// <remarks>
    /// <para>Format strings: https://docs.microsoft.com/dotnet/standard/base-types/standard-date-and-time-format-strings</para>
    /// For projects with source in a Git repository, the format is: "2026-01-20 08:15:28Z".
    /// For other projects, this is the empty string.
    /// </remarks>
    internal static readonly DateTime GitCommitDate = IsPrerelease
        ? GitCommitAuthorDate
        : new DateTime(639117634280000000L, DateTimeKind.Utc);

    /// <summary>
    /// A value indicating whether the current version identified by Git is a published release.
    /// This is <see langword="true"/> for official release versions and <see langword="false"/> for prereleases and other version/commit combinations.
    /// </summary>
    internal const bool IsPublicRelease = true;
}
