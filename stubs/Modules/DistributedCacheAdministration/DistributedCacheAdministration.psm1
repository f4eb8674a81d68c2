# Stand-in for AppFabric's DistributedCacheAdministration PowerShell module, which can't be had here.
# It commands no machines: it keeps a cluster's configuration in ClusterConfig.xml, in the folder
# that Use-CacheCluster's ConnectionString names, and every other cmdlet reads and writes that file.
# Only the cmdlets and parameters that the program calls are here.

# The HostInfo and CacheInfo types that PowershellCommands casts to (stubs/AdminApi, beside the program)
Add-Type -AssemblyName Microsoft.ApplicationServer.Caching.AdminApi

# Every error stops the cmdlet, so that the program shows it in the status bar
$ErrorActionPreference = 'Stop'

# ClusterConfig.xml of the cluster in use
$script:ClusterFile = $null

# What New-Cache gives a cache that it is not told
$script:CacheDefaults = @{
    Eviction = 'Lru'; Expirable = 'True'; TimeToLive = 10; Secondaries = 0; MinSecondaries = 0
    NotificationsEnabled = 'False'; ReadThroughEnabled = 'False'; ProviderType = ''
    WriteBehindEnabled = 'False'; WriteBehindInterval = 300; WriteBehindRetryCount = -1; WriteBehindRetryInterval = 60
}

#region Cluster file

function Read-Cluster
{
    if (-not $script:ClusterFile)
    {
        throw "No cache cluster is in use. Run Use-CacheCluster first."
    }
    $config = New-Object System.Xml.XmlDocument
    $config.Load($script:ClusterFile)
    return ,$config
}

function Save-Cluster($config)
{
    $config.Save($script:ClusterFile)
}

# A section of the file (Hosts, Caches, Accounts, Security), made when missing
function Get-Section($config, $name)
{
    $section = $config.DocumentElement[$name]
    if ($null -eq $section)
    {
        $section = $config.DocumentElement.AppendChild($config.CreateElement($name))
    }
    return ,$section
}

function Find-CacheHost($config, $HostName, $CachePort)
{
    $node = (Get-Section $config 'Hosts').SelectNodes('Host') |
        Where-Object { $_.GetAttribute('HostName') -eq $HostName -and $_.GetAttribute('CachePort') -eq "$CachePort" }
    if ($null -eq $node)
    {
        throw "Cache host ${HostName}:$CachePort is not in the cluster."
    }
    return ,$node
}

function Find-Cache($config, $CacheName)
{
    return (Get-Section $config 'Caches').SelectNodes('Cache') | Where-Object { $_.GetAttribute('CacheName') -eq $CacheName }
}

function Get-ExistingCache($config, $CacheName)
{
    $cache = Find-Cache $config $CacheName
    if ($null -eq $cache)
    {
        throw "Cache $CacheName does not exist."
    }
    return ,$cache
}

# Writes New-Cache's and Set-CacheConfig's parameters into a Cache element
function Write-CacheSettings($cache, $settings)
{
    foreach ($name in @($settings.Keys))
    {
        if ($name -eq 'ProviderSettings')
        {
            foreach ($old in @($cache.SelectNodes('ProviderSetting')))
            {
                $null = $cache.RemoveChild($old)
            }
            foreach ($key in $settings[$name].Keys)
            {
                $setting = $cache.AppendChild($cache.OwnerDocument.CreateElement('ProviderSetting'))
                $setting.SetAttribute('Key', $key)
                $setting.SetAttribute('Value', $settings[$name][$key])
            }
        }
        elseif ($name -ne 'Force')
        {
            $cache.SetAttribute($name, "$($settings[$name])")
        }
    }
}

# Sets the status of one host, or of every host when none is named
function Set-HostStatus($Status, $HostName, $CachePort)
{
    $config = Read-Cluster
    if ($HostName)
    {
        $nodes = @(Find-CacheHost $config $HostName $CachePort)
    }
    else
    {
        $nodes = @((Get-Section $config 'Hosts').SelectNodes('Host'))
    }
    foreach ($node in $nodes)
    {
        $node.SetAttribute('Status', $Status)
    }
    Save-Cluster $config
}

#endregion

#region Cluster

function Use-CacheCluster
{
    param([string]$Provider, [Parameter(Mandatory = $true)][string]$ConnectionString)
    $file = Join-Path $ConnectionString 'ClusterConfig.xml'
    if (-not (Test-Path -LiteralPath $file -PathType Leaf))
    {
        throw "There is no cache cluster configuration at $file."
    }
    $script:ClusterFile = (Resolve-Path -LiteralPath $file).ProviderPath
}

function Start-CacheCluster
{
    Set-HostStatus 'Started'
}

function Stop-CacheCluster
{
    Set-HostStatus 'Stopped'
}

function Restart-CacheCluster
{
    Set-HostStatus 'Started'
}

function Export-CacheClusterConfig
{
    param([Parameter(Mandatory = $true)][string]$File)
    (Read-Cluster).Save($File)
}

function Import-CacheClusterConfig
{
    param([Parameter(Mandatory = $true)][string]$File, [switch]$Force)
    $null = Read-Cluster
    $config = New-Object System.Xml.XmlDocument
    $config.Load($File)
    if ($null -eq $config.DocumentElement -or $config.DocumentElement.Name -ne 'Cluster')
    {
        throw "$File holds no cache cluster configuration."
    }
    Save-Cluster $config
}

function Invoke-CacheGC
{
    # A stand-in holds no items: there is nothing to collect
    $null = Read-Cluster
}

function Get-CacheAllowedClientAccounts
{
    foreach ($account in (Get-Section (Read-Cluster) 'Accounts').SelectNodes('Account'))
    {
        $account.InnerText
    }
}

function Grant-CacheAllowedClientAccount
{
    param([Parameter(Mandatory = $true)][string]$Account)
    $config = Read-Cluster
    $accounts = Get-Section $config 'Accounts'
    if (-not ($accounts.SelectNodes('Account') | Where-Object { $_.InnerText -eq $Account }))
    {
        $accounts.AppendChild($config.CreateElement('Account')).InnerText = $Account
        Save-Cluster $config
    }
}

function Revoke-CacheAllowedClientAccount
{
    param([Parameter(Mandatory = $true)][string]$Account)
    $config = Read-Cluster
    $accounts = Get-Section $config 'Accounts'
    foreach ($node in @($accounts.SelectNodes('Account') | Where-Object { $_.InnerText -eq $Account }))
    {
        $null = $accounts.RemoveChild($node)
    }
    Save-Cluster $config
}

function Set-CacheClusterSecurity
{
    param([string]$ProtectionLevel, [string]$SecurityMode)
    $config = Read-Cluster
    $security = Get-Section $config 'Security'
    $security.SetAttribute('ProtectionLevel', $ProtectionLevel)
    $security.SetAttribute('SecurityMode', $SecurityMode)
    Save-Cluster $config
}

#endregion

#region Hosts

function Get-CacheHost
{
    foreach ($node in (Get-Section (Read-Cluster) 'Hosts').SelectNodes('Host'))
    {
        [Microsoft.ApplicationServer.Caching.AdminApi.HostInfo]@{
            HostName = $node.GetAttribute('HostName')
            PortNo = [int]$node.GetAttribute('CachePort')
            Status = [Microsoft.ApplicationServer.Caching.AdminApi.ServiceStatus]$node.GetAttribute('Status')
        }
    }
}

function Start-CacheHost
{
    param([Parameter(Mandatory = $true)][string]$HostName, [Parameter(Mandatory = $true)][int]$CachePort)
    Set-HostStatus 'Started' $HostName $CachePort
}

function Stop-CacheHost
{
    param([Parameter(Mandatory = $true)][string]$HostName, [Parameter(Mandatory = $true)][int]$CachePort, [switch]$Graceful)
    Set-HostStatus 'Stopped' $HostName $CachePort
}

function Restart-CacheHost
{
    param([Parameter(Mandatory = $true)][string]$HostName, [Parameter(Mandatory = $true)][int]$CachePort, [switch]$Graceful)
    Set-HostStatus 'Started' $HostName $CachePort
}

function Get-CacheHostConfig
{
    param([Parameter(Mandatory = $true)][string]$HostName, [Parameter(Mandatory = $true)][int]$CachePort)
    $node = Find-CacheHost (Read-Cluster) $HostName $CachePort
    [pscustomobject]@{
        HostName = $node.GetAttribute('HostName')
        ServiceName = $node.GetAttribute('ServiceName')
        CachePort = [int]$node.GetAttribute('CachePort')
        ClusterPort = [int]$node.GetAttribute('ClusterPort')
        ArbitrationPort = [int]$node.GetAttribute('ArbitrationPort')
        ReplicationPort = [int]$node.GetAttribute('ReplicationPort')
        Size = [long]$node.GetAttribute('Size')
        HighWatermark = [int]$node.GetAttribute('HighWatermark')
        LowWatermark = [int]$node.GetAttribute('LowWatermark')
        IsLeadHost = [bool]::Parse($node.GetAttribute('IsLeadHost'))
    }
}

function Set-CacheHostConfig
{
    param([Parameter(Mandatory = $true)][string]$HostName, [Parameter(Mandatory = $true)][int]$CachePort,
        [long]$CacheSize, [int]$ClusterPortNumber, [int]$ArbitrationPortNumber, [int]$ReplicationPortNumber,
        [int]$HighWatermark, [int]$LowWatermark, [string]$IsLeadHost, [switch]$RefreshNow)
    $config = Read-Cluster
    $node = Find-CacheHost $config $HostName $CachePort
    $attributes = @{ CacheSize = 'Size'; ClusterPortNumber = 'ClusterPort'; ArbitrationPortNumber = 'ArbitrationPort'
        ReplicationPortNumber = 'ReplicationPort'; HighWatermark = 'HighWatermark'; LowWatermark = 'LowWatermark'; IsLeadHost = 'IsLeadHost' }
    foreach ($name in $attributes.Keys)
    {
        if ($PSBoundParameters.ContainsKey($name))
        {
            $node.SetAttribute($attributes[$name], "$($PSBoundParameters[$name])")
        }
    }
    Save-Cluster $config
}

#endregion

#region Caches

function Get-Cache
{
    foreach ($cache in (Get-Section (Read-Cluster) 'Caches').SelectNodes('Cache'))
    {
        [Microsoft.ApplicationServer.Caching.AdminApi.CacheInfo]@{ CacheName = $cache.GetAttribute('CacheName') }
    }
}

function New-Cache
{
    param([Parameter(Mandatory = $true)][string]$CacheName, $Eviction, $Expirable, $MinSecondaries, $NotificationsEnabled,
        [hashtable]$ProviderSettings, $ProviderType, $ReadThroughEnabled, $Secondaries, [switch]$Force, $TimeToLive,
        $WriteBehindEnabled, $WriteBehindInterval, $WriteBehindRetryCount, $WriteBehindRetryInterval)
    $config = Read-Cluster
    if ($null -ne (Find-Cache $config $CacheName))
    {
        throw "Cache $CacheName already exists."
    }
    $cache = (Get-Section $config 'Caches').AppendChild($config.CreateElement('Cache'))
    Write-CacheSettings $cache $script:CacheDefaults
    Write-CacheSettings $cache $PSBoundParameters
    Save-Cluster $config
}

function Set-CacheConfig
{
    param([Parameter(Mandatory = $true)][string]$CacheName, $Eviction, $Expirable, $MinSecondaries, $NotificationsEnabled,
        [hashtable]$ProviderSettings, $ProviderType, $ReadThroughEnabled, $Secondaries, [switch]$Force, $TimeToLive,
        $WriteBehindEnabled, $WriteBehindInterval, $WriteBehindRetryCount, $WriteBehindRetryInterval)
    $config = Read-Cluster
    Write-CacheSettings (Get-ExistingCache $config $CacheName) $PSBoundParameters
    Save-Cluster $config
}

function Remove-Cache
{
    param([Parameter(Mandatory = $true)][string]$CacheName)
    $config = Read-Cluster
    $cache = Get-ExistingCache $config $CacheName
    $null = $cache.ParentNode.RemoveChild($cache)
    Save-Cluster $config
}

function Get-CacheConfig
{
    param([Parameter(Mandatory = $true)][string]$CacheName)
    $cache = Get-ExistingCache (Read-Cluster) $CacheName
    $providerSettings = @{}
    foreach ($setting in $cache.SelectNodes('ProviderSetting'))
    {
        $providerSettings[$setting.GetAttribute('Key')] = $setting.GetAttribute('Value')
    }
    [pscustomobject]@{
        CacheName = $cache.GetAttribute('CacheName')
        TimeToLive = [long]$cache.GetAttribute('TimeToLive')
        Secondaries = [int]$cache.GetAttribute('Secondaries')
        MinSecondaries = [int]$cache.GetAttribute('MinSecondaries')
        IsExpirable = [bool]::Parse($cache.GetAttribute('Expirable'))
        EvictionType = $cache.GetAttribute('Eviction')
        NotificationsEnabled = [bool]::Parse($cache.GetAttribute('NotificationsEnabled'))
        ReadThroughEnabled = [bool]::Parse($cache.GetAttribute('ReadThroughEnabled'))
        WriteBehindEnabled = [bool]::Parse($cache.GetAttribute('WriteBehindEnabled'))
        WriteBehindInterval = [int]$cache.GetAttribute('WriteBehindInterval')
        WriteBehindRetryInterval = [int]$cache.GetAttribute('WriteBehindRetryInterval')
        WriteBehindRetryCount = [int]$cache.GetAttribute('WriteBehindRetryCount')
        ProviderType = $cache.GetAttribute('ProviderType')
        ProviderSettings = $providerSettings
    }
}

function Get-CacheStatistics
{
    param([Parameter(Mandatory = $true)][string]$CacheName)
    $statistics = (Get-ExistingCache (Read-Cluster) $CacheName)['Statistics']
    $result = [ordered]@{}
    foreach ($name in 'Size', 'ItemCount', 'RegionCount', 'RequestCount', 'ReadRequestCount', 'WriteRequestCount', 'MissCount', 'IncomimgBandwidth', 'OutgoingBandwidth')
    {
        # A stand-in holds no items: 0 where the file gives none
        $result[$name] = if ($null -eq $statistics) { [long]0 } else { [long]$statistics.GetAttribute($name) }
    }
    [pscustomobject]$result
}

#endregion

Export-ModuleMember -Function Use-CacheCluster, Start-CacheCluster, Stop-CacheCluster, Restart-CacheCluster,
    Export-CacheClusterConfig, Import-CacheClusterConfig, Invoke-CacheGC, Get-CacheAllowedClientAccounts,
    Grant-CacheAllowedClientAccount, Revoke-CacheAllowedClientAccount, Set-CacheClusterSecurity,
    Get-CacheHost, Start-CacheHost, Stop-CacheHost, Restart-CacheHost, Get-CacheHostConfig, Set-CacheHostConfig,
    Get-Cache, New-Cache, Set-CacheConfig, Remove-Cache, Get-CacheConfig, Get-CacheStatistics
