/*
 * Generic create, read, update and delete pipeline over an EF DbSet. Subclasses supply the table,
 * the validation and the mapping in both directions, and may override the hooks. Every operation
 * reports through a StatusDto: validators and hooks record failures on it, and the pipeline
 * returns as soon as IsSuccess is false. Adds and updates validate, map the request DTO onto the
 * entity with ToEntity, run SaveChangeBeforeAsync, save, run the after-hooks and return the entity
 * projected through ToDto. Removals check ownership and age before calling the subclass's Delete.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Lanronix.SivitCare.Ef.Entities.Interface;
using Lanronix.SivitCare.Ef;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using LanroNix.Model.Dto.Abstractions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Api.Services.Base;

public abstract class CrudSvc<TEntity, TDto, TReqDto> : BaseSvc where TEntity : class, IRaldezaIntId
                                                                where TDto : RaldezaDto where TReqDto : RaldezaDto {
    protected CrudSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer,
        ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc) { }

    protected abstract DbSet<TEntity> Table { get; }
    protected abstract Task AddValidAsync(StatusDto<TDto> status, TReqDto dto);

    protected virtual Task<bool> DeleteValid(StatusDto status, TEntity entity) {
        return Task.FromResult(TransactionEntityValid(status, entity));
    }

    protected virtual Task<bool> UpdateValid(StatusDto<TDto> status, TEntity entity, TReqDto dto) {
        return Task.FromResult(TransactionEntityValid(status, entity));
    }

    /// <summary>
    /// Default check for both updates and deletes. An entity that records a user may only be
    /// changed by that user. An entity that records a date may only be changed within 48 hours of
    /// it: a TransactionDate 50 hours ago is earlier than Now minus 48h, so the change is refused.
    /// Entities that implement neither interface pass with the status's current IsSuccess.
    /// </summary>
    private bool TransactionEntityValid(StatusDto status, TEntity entity) {
        if (entity is IUserTransactionEntity userTransaction &&
            userTransaction.TransactionByUser != _currentUserSvc.UserId)
            return status.Set(System.Net.HttpStatusCode.UnprocessableEntity,
                _localizer["UnauthorizedTransaction"]).IsSuccess;
        if (entity is IDateTransactionEntity dateTransaction &&
            DateTime.Now.AddHours(-48) > dateTransaction.TransactionDate)
            return status.Set(System.Net.HttpStatusCode.UnprocessableEntity,
                    _localizer["EditingTimeHasExpired"])
                .IsSuccess;
        return status.IsSuccess;
    }

    protected virtual void SaveChangeValid(StatusDto<TDto> status, TReqDto dto) { }
    protected virtual void SaveChangeValid(StatusDto<TDto> status, TEntity entity) { }

    protected virtual Task SaveChangeBeforeAsync(StatusDto status, TEntity entity, TReqDto dto) =>
        Task.FromResult<object>(null);

    protected virtual void AddOtherProperty(TEntity entity) { }
    protected virtual Task AddOtherPropertyAsync(TEntity entity) => Task.FromResult<object>(null);

    protected virtual void SaveChangeAfter(TEntity entity) { }

    protected virtual Task InsertAfterAsync(TEntity entity, TReqDto dto) => Task.FromResult<object>(null);

    protected virtual Task UpdateAfterAsync(TEntity entity, TReqDto dto) => Task.FromResult<object>(null);


    protected abstract void Delete(ref TEntity entity);

    protected abstract void ToEntity(ref TEntity entity, TReqDto dto);

    protected abstract Expression<Func<TEntity, TDto>> ToDto();

    /// <summary>
    /// The default requires TEntity to have a public parameterless constructor; override it when
    /// creation needs values from the dto.
    /// </summary>
    protected virtual TEntity NewEntity(TReqDto dto) => Activator.CreateInstance<TEntity>();

    public async Task<StatusDto<TDto>> AddAsync(TReqDto dto) {
        var status = new StatusDto<TDto>();
        if (dto is null)
            return status.Set(System.Net.HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "dto"]);

        await AddValidAsync(status, dto);
        if (!status.IsSuccess)
            return status;

        var entity = NewEntity(dto);
        ToEntity(ref entity, dto);
        // The entity is added to the context only when its Id is 0. If NewEntity or ToEntity sets
        // a non-zero Id, nothing is added here, and the save only writes what the context already
        // tracks.
        if (entity.Id == 0) {
            AddOtherProperty(entity);
            await AddOtherPropertyAsync(entity);
            await _context.Set<TEntity>().AddAsync(entity);
        }

        // Runs after the entity has been added, so a failure here or in SaveChangeBeforeAsync
        // returns before CommitAsync.
        SaveChangeValid(status, dto);
        await SaveChangeBeforeAsync(status, entity, dto);
        if (!status.IsSuccess)
            return status;

        await CommitAsync();
        SaveChangeAfter(entity);
        await InsertAfterAsync(entity, dto);

        // Compiles the same expression used for query projection so that it can map the in-memory
        // entity after saving.
        status.Result = ToDto().Compile()(entity);
        return status;
    }

    protected async Task CommitAsync() => await _context.SaveChangesAsync();

    /// <summary>
    /// A null predicate returns the whole table. An empty result sets NoContent, but the empty list
    /// is still placed in Result first.
    /// </summary>
    protected async Task<StatusDto<IEnumerable<TDto>>> GetAllAsync(Expression<Func<TEntity, bool>> predicate = null) {
        var status = new StatusDto<IEnumerable<TDto>>();
        var query = predicate is null ? Table : Table.Where(predicate);
        status.Result = await query.Select(ToDto()).ToListAsync();

        return status.Result.Any() ? status : status.Set(System.Net.HttpStatusCode.NoContent);
    }

    public async Task<StatusDto<TDto>> GetByIdAsync(int id) {
        var status = new StatusDto<TDto>();
        var entity = await Table.FirstOrDefaultAsync(k => k.Id == id);

        // A missing id yields NoContent rather than NotFound, unlike RemoveAsync and UpdateAsync.
        return entity is null ? status.Set(System.Net.HttpStatusCode.NoContent) : status.Done(ToDto().Compile()(entity));
    }

    protected virtual Task<TEntity> GetEntityByIdAsync(int id) => Table.FirstOrDefaultAsync(k => k.Id == id);

    public async Task<StatusDto> RemoveAsync(int id) {
        var status = new StatusDto();
        var entity = await GetEntityByIdAsync(id);
        if (entity is null)
            return status.Set(System.Net.HttpStatusCode.NotFound, _localizer["RecordNotFound", id]);

        // The second IsSuccess check also catches an override that returns true after recording a
        // failure on status.
        if (!await DeleteValid(status, entity))
            return status;

        if (!status.IsSuccess)
            return status;

        // Delete takes the entity by ref, so an override can replace it, and SaveChangeAfter then
        // receives that replacement.
        Delete(ref entity);
        await _context.SaveChangesAsync();

        SaveChangeAfter(entity);

        return status;
    }

    public async Task<StatusDto<TDto>> UpdateAsync(
        int id, [NotNull] TReqDto dto) {
        var status = new StatusDto<TDto>();
        if (dto is null)
            return status.Set(System.Net.HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "dto"]);
        var entity = await Table.FirstOrDefaultAsync(f => f.Id == id);
        if (entity is null)
            return status.Set(System.Net.HttpStatusCode.NotFound, _localizer["RecordNotFound", id]);

        // Checks run in a fixed order: ownership and age on the stored entity, then the request
        // DTO, then the entity after ToEntity has applied the changes.
        if (!await UpdateValid(status, entity, dto))
            return status;
        SaveChangeValid(status, dto);
        if (!status.IsSuccess)
            return status;
        ToEntity(ref entity, dto);
        SaveChangeValid(status, entity);
        if (!status.IsSuccess)
            return status;
        // Update marks the whole entity as modified in EF, so all of its columns are written on
        // save.
        Table.Update(entity);
        await SaveChangeBeforeAsync(status, entity, dto);
        if (!status.IsSuccess)
            return status;
        await _context.SaveChangesAsync();
        SaveChangeAfter(entity);
        await UpdateAfterAsync(entity, dto);

        status.Result = ToDto().Compile()(entity);
        return status;
    }
}
