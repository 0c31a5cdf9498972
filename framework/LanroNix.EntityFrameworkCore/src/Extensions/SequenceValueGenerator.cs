// Part of the LanroNix.EntityFrameworkCore framework package (not served): written from its callers.
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.ValueGeneration;

namespace LanroNix.EntityFrameworkCore.Extensions;

/// <summary>
/// Draws a key from its database sequence when the entity is added to the context, so that the code can use the
/// key (e.g. as a foreign key of a related row) before SaveChanges, as it could on Oracle.
/// </summary>
internal class SequenceValueGenerator : ValueGenerator
{
    private readonly string _sequence;
    private readonly Type _type;

    public SequenceValueGenerator(string sequence, Type type)
    {
        _sequence = sequence;
        _type = Nullable.GetUnderlyingType(type) ?? type;
    }

    public override bool GeneratesTemporaryValues => false;

    protected override object NextValue(EntityEntry entry) =>
        Convert.ChangeType(entry.Context.Database.SequenceNextValAsync(_sequence).GetAwaiter().GetResult(), _type);

    protected override async ValueTask<object> NextValueAsync(EntityEntry entry, CancellationToken cancellationToken = default) =>
        Convert.ChangeType(await entry.Context.Database.SequenceNextValAsync(_sequence), _type);
}
