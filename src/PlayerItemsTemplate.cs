// An inventory entry of the player. It is the same record as SavePlayerItems (template id, object id,
// count, durability, equipped flag; the template resolved lazily), so the two names are one class.
global using PlayerItemsTemplate = SavePlayerItems;
