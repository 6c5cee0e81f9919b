-- The game's side in Lua: the text effect handler, and functions that the tabs and the progress
-- bar call back. What they receive is kept in globals.
luanet.load_assembly('UIComponents')
local Color = luanet.import_type('UnityEngine.Color')
local Vector2 = luanet.import_type('UnityEngine.Vector2')

function OnSetTextEffect(textEffect, type, fontSize)
    if type == 'Outline' then
        textEffect:AddOutlineEffect(Color(1, 0, 0, 1), Vector2(1, -1))
    elseif type == 'Shadow' then
        textEffect:AddShadowEffect(Color(0, 0, 0, 0.5), Vector2(2, -2))
    elseif type == 'Gradient' then
        textEffect:AddGradientEffect(Color(1, 1, 1, 1), Color(1, 0.8, 0, 1))
    end
end

tabChanges = 0
function BindTabs(tabGroup)
    tabGroup:OnChanged(function(index)
        tabIndex = index
        tabChanges = tabChanges + 1
    end)
end

progressDone = 0
function FillProgress(progress, value)
    progressDuration = progress:SetValue(value, function()
        progressDone = progressDone + 1
    end)
end

touchStates = ''
function BindScroll(scroll)
    scroll:RegOnScaleChanaged(function(scale)
        lastScale = scale
    end)
    scroll:RegOnTouchStateChanaged(function(touching)
        touchStates = touchStates .. tostring(touching) .. ' '
    end)
end
