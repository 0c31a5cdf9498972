// Stand-in for AspNetCore.HealthChecks.System (not served here): disk free space and process memory checks,
// measured on this machine from the options given.
using System.Diagnostics;
using HealthChecks.System;
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace HealthChecks.System
{
    public class DiskStorageOptions
    {
        internal Dictionary<string, (string DriveName, long MinimumFreeMegabytes)> ConfiguredDrives { get; } = new();

        public DiskStorageOptions AddDrive(string driveName, long minimumFreeMegabytes = 1)
        {
            ConfiguredDrives[driveName] = (driveName, minimumFreeMegabytes);
            return this;
        }
    }

    public class DiskStorageHealthCheck : IHealthCheck
    {
        private readonly DiskStorageOptions _options;

        public DiskStorageHealthCheck(DiskStorageOptions options) => _options = options;

        public Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context, CancellationToken cancellationToken = default)
        {
            var drives = DriveInfo.GetDrives();
            var errors = new List<string>();
            // Every configured drive is checked and all failures are joined with "; ". The library
            // returns at the first failing drive unless its options ask it to check all drives.
            foreach (var (name, minimum) in _options.ConfiguredDrives.Values)
            {
                var drive = drives.FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.InvariantCultureIgnoreCase));
                if (drive == null || !drive.IsReady)
                    errors.Add($"Configured drive {name} is not present on system");
                else if (drive.AvailableFreeSpace / 1024 / 1024 < minimum)
                    errors.Add($"Minimum configured megabytes for disk {name} is {minimum} but actual free space are {drive.AvailableFreeSpace / 1024 / 1024} megabytes");
            }

            return Task.FromResult(errors.Count == 0
                ? HealthCheckResult.Healthy()
                : new HealthCheckResult(context.Registration.FailureStatus, string.Join("; ", errors)));
        }
    }

    /// <summary>Compares one process memory figure (bytes) with a maximum.</summary>
    public class MemoryHealthCheck : IHealthCheck
    {
        private readonly Func<long> _measure;
        private readonly long _maximum;
        private readonly string _what;

        public MemoryHealthCheck(string what, Func<long> measure, long maximum)
        {
            _what = what;
            _measure = measure;
            _maximum = maximum;
        }

        public Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context, CancellationToken cancellationToken = default)
        {
            var value = _measure();
            return Task.FromResult(value <= _maximum
                ? HealthCheckResult.Healthy()
                : new HealthCheckResult(context.Registration.FailureStatus,
                    $"{_what} is {value} bytes, above the configured maximum of {_maximum} bytes"));
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class SystemHealthCheckBuilderExtensions
    {
        public static IHealthChecksBuilder AddDiskStorageHealthCheck(this IHealthChecksBuilder builder,
            Action<DiskStorageOptions> setup, string name = "diskstorage", HealthStatus? failureStatus = null,
            IEnumerable<string> tags = null, TimeSpan? timeout = null)
        {
            var options = new DiskStorageOptions();
            setup?.Invoke(options);
            return builder.Add(new HealthCheckRegistration(name, _ => new DiskStorageHealthCheck(options), failureStatus, tags, timeout));
        }

        public static IHealthChecksBuilder AddProcessAllocatedMemoryHealthCheck(this IHealthChecksBuilder builder,
            int maximumMegabytesAllocated, string name = "allocatedmemory", HealthStatus? failureStatus = null,
            IEnumerable<string> tags = null, TimeSpan? timeout = null)
            => builder.Add(new HealthCheckRegistration(name,
                _ => new MemoryHealthCheck("Allocated memory", () => GC.GetTotalMemory(false), maximumMegabytesAllocated * 1024L * 1024L),
                failureStatus, tags, timeout));

        public static IHealthChecksBuilder AddPrivateMemoryHealthCheck(this IHealthChecksBuilder builder,
            long maximumMemoryBytes, string name = "privatememory", HealthStatus? failureStatus = null,
            IEnumerable<string> tags = null, TimeSpan? timeout = null)
            => builder.Add(new HealthCheckRegistration(name,
                _ => new MemoryHealthCheck("Private memory", () => Process.GetCurrentProcess().PrivateMemorySize64, maximumMemoryBytes),
                failureStatus, tags, timeout));

        public static IHealthChecksBuilder AddVirtualMemorySizeHealthCheck(this IHealthChecksBuilder builder,
            long maximumVirtualMemorySizeBytes, string name = "virtualmemory", HealthStatus? failureStatus = null,
            IEnumerable<string> tags = null, TimeSpan? timeout = null)
            => builder.Add(new HealthCheckRegistration(name,
                _ => new MemoryHealthCheck("Virtual memory", () => Process.GetCurrentProcess().VirtualMemorySize64, maximumVirtualMemorySizeBytes),
                failureStatus, tags, timeout));
    }
}
