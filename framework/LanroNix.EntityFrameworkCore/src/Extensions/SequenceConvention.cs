// Part of the LanroNix.EntityFrameworkCore framework package (not served): written from its callers.
using LanroNix.Model.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Metadata.Conventions;

namespace LanroNix.EntityFrameworkCore.Extensions;

/// <summary>Turns each <c>HasSequence</c> mark into the database default that draws the sequence's next value.</summary>
internal class SequenceConvention : IModelFinalizingConvention
{
    private readonly RaldezaDatabaseType _databaseType;

    public SequenceConvention(RaldezaDatabaseType databaseType)
    {
        _databaseType = databaseType;
    }

    public void ProcessModelFinalizing(IConventionModelBuilder modelBuilder, IConventionContext<IConventionModelBuilder> context)
    {
        foreach (var entityType in modelBuilder.Metadata.GetEntityTypes())
        foreach (var property in entityType.GetDeclaredProperties())
        {
            if (property.FindAnnotation(PropertyBuilderExtensions.SequenceAnnotation)?.Value is not string name)
                continue;
            if (modelBuilder.Metadata.FindSequence(name) == null)
                RelationalModelBuilderExtensions.HasSequence(modelBuilder, name);
            property.Builder.HasDefaultValueSql(DatabaseFacadeExtensions.NextValSql(_databaseType, name));
            // Npgsql would otherwise make the key an identity column and drop the sequence default.
            property.Builder.HasAnnotation("Npgsql:ValueGenerationStrategy", null);
        }
    }
}
