/// <summary>
/// Provides access to assembly version and Git commit information, as captured in git.version at the time of build.
/// </summary>
internal class ThisAssembly
{
    /// <summary>
    /// Every member is a const, so other assemblies copy these values into their own code at
    /// compile time. Those assemblies keep the old values until they are rebuilt. IsDirtyString
    /// carries the same fact as IsDirty as text, and Commit is the first nine characters of Sha.
    /// </summary>
    public class Git
    {
        /// <summary>
        /// Indicates whether the repo had uncommitted changes.
        /// </summary>
        public const bool IsDirty = false;
        /// <summary>
        /// Indicates whether the repo had uncommitted changes.
        /// </summary>
        public const string IsDirtyString = "false";
        /// <summary>
        /// Gets the git branch of the working copy at the time of build.
        /// </summary>
        public const string Branch = "release-5.0.0-rc1";
        /// <summary>
        /// Gets the git sha of the working copy at the time of build.
        /// </summary>
        public const string Commit = "cfd463fc4";
        /// <summary>
        /// Gets the full git sha of the working copy at the time of build.
        /// </summary>
        public const string Sha = "cfd463fc4f7a5bde85cda97104601dc0d2322e4e";
        /// <summary>
        /// Gets the git commit height at the time of build.
        /// </summary>
        public const string Commits = "582";
        /// <summary>
        /// Gets the git tag at the exact commit at the time of build, if any.
        /// </summary>
        public const string Tag = "release-5.0.0-rc1";
        /// <summary>
        /// Gets the git tag given as the base for version calculation.
        /// </summary>
        public const string BaseTag = "release-5.0.0-rc1";

        /// <summary>
        /// Components are strings, not numbers, so callers must parse them before comparing or
        /// doing arithmetic.
        /// </summary>
        public class BaseVersion
        {
            /// <summary>
            /// Gets the base version's major component.
            /// </summary>
            public const string Major = "5";
            /// <summary>
            /// Gets the base version's minor component.
            /// </summary>
            public const string Minor = "0";
            /// <summary>
            /// Gets the base version's patch component.
            /// </summary>
            public const string Patch = "0";
        }

        /// <summary>
        /// The computed Patch here is 582, matching Commits rather than BaseVersion.Patch (0),
        /// while Major and Minor match the base version at 5 and 0. Label is empty, so DashLabel is
        /// also empty and a full version string reads 5.0.582 with no suffix.
        /// </summary>
        public class SemVer
        {
            /// <summary>
            /// Gets the computed version's major component.
            /// </summary>
            public const string Major = "5";
            /// <summary>
            /// Gets the computed version's minor component.
            /// </summary>
            public const string Minor = "0";
            /// <summary>
            /// Gets the computed version's patch component.
            /// </summary>
            public const string Patch = "582";
            /// <summary>
            /// Gets the computed version's label component.
            /// </summary>
            public const string Label = "";
            /// <summary>
            /// Gets the computed version's label component with leading dash.
            /// </summary>
            public const string DashLabel = "";
            /// <summary>
            /// Gets the source used to compute the version.
            /// </summary>
            public const string Source = "File";
        }
    }
}
