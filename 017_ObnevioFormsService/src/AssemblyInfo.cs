using System.Runtime.CompilerServices;

// The tests open the service's hosts (internal classes) as the service does.
[assembly: InternalsVisibleTo("Obnevio.Forms.Tests")]
