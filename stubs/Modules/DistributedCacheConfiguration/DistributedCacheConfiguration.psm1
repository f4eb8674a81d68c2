# Stand-in for AppFabric's DistributedCacheConfiguration PowerShell module, which can't be had here.
# The program imports it by name and calls none of its cmdlets, so it holds nothing.
