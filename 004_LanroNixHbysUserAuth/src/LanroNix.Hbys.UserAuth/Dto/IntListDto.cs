using System.Collections.Generic;

using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Hbys.UserAuth.Dto;

/// <summary>
/// <see cref="int"/> türünde bilgileri barındıran nesne
/// </summary>
public class IntListDto : RaldezaDto
{
    private List<int> _liste;

    /// <summary>
    /// Tamsayı listesi
    /// </summary>
    public List<int> Liste
    {
        // Liste never returns null: an unset or null-assigned list is replaced by a new empty list
        // on the next read.
        get => _liste ?? (_liste = new List<int>());
        set => _liste = value;
    }
}
