// Part of the LanroNix.EntityFrameworkCore framework package (not served): written from its callers.
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.EntityFrameworkCore.Extensions;

public static class PropertyBuilderExtensions
{
    internal const string SequenceAnnotation = "LanroNix:Sequence";

    /// <summary>The column takes its value, on insert, from the named database sequence.</summary>
    public static PropertyBuilder<T> HasSequence<T>(this PropertyBuilder<T> builder, string seqName = null, string sequenceName = null)
    {
        builder.HasAnnotation(SequenceAnnotation, seqName ?? sequenceName).ValueGeneratedOnAdd();
        return builder;
    }
}
