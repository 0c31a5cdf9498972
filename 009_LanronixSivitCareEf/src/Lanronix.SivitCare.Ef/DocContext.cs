/*
 * Entity Framework Core context that exposes the Belgeler and BelgeEk tables and declares two
 * integer database sequences.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;


namespace Lanronix.SivitCare.Ef;


public class DocContext : RaldezaDbContext
{

	public DocContext(DbContextOptions<DocContext> options) : base(options)
	{
	}


	public DbSet<Belgeler> Belgeler                       { get; set; }
	public DbSet<BelgeEk> BelgeEk								{ get; set; }

	protected override void OnModelCreating(ModelBuilder modelBuilder)
	{
		// Base configuration runs first, and the two sequences are added on top of it.
		base.OnModelCreating(modelBuilder);
		// Both sequences start at 1 and step by 1; nothing in this context binds them to columns.
		modelBuilder.HasSequence<int>("GEN_BELGENO").StartsAt(1).IncrementsBy(1);
		modelBuilder.HasSequence<int>("GEN_EKLER_SIRANO").StartsAt(1).IncrementsBy(1);
	}

}
