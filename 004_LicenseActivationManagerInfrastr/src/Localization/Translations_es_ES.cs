/*
 * Holds the Spanish text of the application as one static dictionary that maps dotted keys to
 * display strings, and the entry under "culture" holds the language's own name. Keys starting with
 * application. hold messages for commands and validation, keys starting with web. hold page
 * titles, buttons, notes and hints, and keys starting with common. hold field labels. Words in
 * braces, such as {currentCount} or {PropertyName}, are stored as plain text because no string
 * carries a $ prefix, so whatever reads an entry has to fill them in itself.
 */
using System.Collections.Generic;

namespace LicenseActivationManager.Infrastructure.Localization
{
    /// <summary>
    /// Static and internal, so it is never instantiated and is visible only inside its own
    /// assembly; its one member is the dictionary below.
    /// </summary>
    internal static class Translations_es_ES
    {
        /// <summary>
        /// Built once, the first time the class is used, by a collection initializer that calls Add
        /// for each pair in order. A key entered twice would make Add throw during type
        /// initialization, and after that every access to the class would fail, so each key must be
        /// unique. Values may repeat, as the 401 and 403 texts do. The default comparer is ordinal
        /// and case-sensitive, so lookups must match a key exactly. The readonly modifier fixes
        /// only the reference, so entries can still be added or changed through it.
        /// </summary>
        internal static readonly Dictionary<string, string> Translations = new()
        {
            { "culture","Español" },


            // application.admin_panel.accounts


            { "application.admin_panel.accounts.commands.create_account.account_already_exists_error","¡La cuenta con el nombre de usuario especificado ya existe!" },
            { "application.admin_panel.accounts.commands.create_account.max_account_limit_reached_error","¡Se ha alcanzado el límite de cuentas ({currentCount}/{maxCount})!" },
            { "application.admin_panel.accounts.commands.update_account.account_already_exists_error","¡La cuenta con el nombre de usuario especificado ya existe!" },
            { "application.admin_panel.accounts.commands.update_account.account_cannot_deactivate_own_error","¡No puede desactivar su propia cuenta!" },
            { "application.admin_panel.accounts.commands.delete_account.account_cannot_delete_own_error","¡No puede eliminar su propia cuenta!" },


            // web.admin_panel.account 


            { "web.admin_panel.account.create_button","Crear cuenta" },
            { "web.admin_panel.account.create_modal_title","Crear cuenta" },
            { "web.admin_panel.account.update_modal_title","Actualizar cuenta" },
            { "web.admin_panel.account.update_password_modal_title","Cambiar contraseña de cuenta" },
            { "web.admin_panel.account.table_title","Lista de cuentas" },
            

            // common.admin_panel.account


            { "common.admin_panel.account.display_name","Nombre para mostrar" },
            { "common.admin_panel.account.username","Nombre de usuario" },
            { "common.admin_panel.account.password","Contraseña" },
            { "common.admin_panel.account.repeat_password","Repetir contraseña" },
            { "common.admin_panel.account.active","Activo" },


            // application.admin_panel.customers


            { "application.admin_panel.customers.commands.create_customer.customer_already_exists_error","¡El cliente con el nombre especificado ya existe!" },
            { "application.admin_panel.customers.commands.create_customer.max_customer_limit_reached_error","¡Se ha alcanzado el límite de clientes ({currentCount}/{maxCount})!" },
            { "application.admin_panel.customers.commands.update_customer.customer_already_exists_error","¡El cliente con el nombre especificado ya existe!" },


            // web.admin_panel.customer


            { "web.admin_panel.customer.table_title","Lista de clientes" },
            { "web.admin_panel.customer.create_button","Crear cliente" },
            { "web.admin_panel.customer.create_modal_title","Crear cliente" },
            { "web.admin_panel.customer.update_modal_title","Actualizar cliente" },
            { "web.admin_panel.customer.update_note","Actualizar la información del cliente no actualizará la información en los tokens de licencia ya emitidos." },
            { "web.admin_panel.customer.note_note","Este campo es visible exclusivamente para administradores y no se incluirá en los tokens de licencia emitidos." },


            // common.admin_panel.customer


            { "common.admin_panel.customer.name","Nombre" },
            { "common.admin_panel.customer.email","Correo electrónico" },
            { "common.admin_panel.customer.phone","Teléfono" },
            { "common.admin_panel.customer.address_line_primary","Dirección" },
            { "common.admin_panel.customer.address_line_secondary","Departamento, Suite, Unidad" },
            { "common.admin_panel.customer.street_number","Número de calle" },
            { "common.admin_panel.customer.postal_code","Código postal" },
            { "common.admin_panel.customer.city","Ciudad" },
            { "common.admin_panel.customer.state_or_region","Estado/Región" },
            { "common.admin_panel.customer.country","País" },
            { "common.admin_panel.customer.note","Nota" },
            { "common.admin_panel.customer.active","Activo" },


            // web.admin_panel.product


            { "web.admin_panel.product.table_title","Lista de productos" },
            { "web.admin_panel.product.create_button","Crear producto" },
            { "web.admin_panel.product.create_modal_title","Crear producto" },
            { "web.admin_panel.product.update_modal_title","Actualizar producto" },
            { "web.admin_panel.product.create_note","Las claves privadas y públicas se generarán automáticamente." },
            { "web.admin_panel.product.update_note","Las claves privadas y públicas se generan automáticamente y no se pueden cambiar." },


            // common.admin_panel.product


            { "common.admin_panel.product.product","Producto" },
            { "common.admin_panel.product.name","Nombre" },
            { "common.admin_panel.product.description","Descripción" },
            { "common.admin_panel.product.private_key","Clave privada" },
            { "common.admin_panel.product.public_key","Clave pública" },
            { "common.admin_panel.product.active","Activo" },
            { "common.admin_panel.product.feature.code","Código" },
            { "common.admin_panel.product.feature.description","Descripción" },
            { "common.admin_panel.product.limitation.code","Código" },
            { "common.admin_panel.product.limitation.description","Descripción" },
            { "common.admin_panel.product.limitation.min_value","Valor mínimo" },
            { "common.admin_panel.product.limitation.max_value","Valor máximo" },

            
            // application.admin_panel.products


            { "application.admin_panel.products.commands.create_product.product_already_exists_error","¡El producto con el nombre especificado ya existe!" },
            { "application.admin_panel.products.commands.create_product.max_product_limit_reached_error","¡Se ha alcanzado el límite de productos ({currentCount}/{maxCount})!" },
            { "application.admin_panel.products.commands.update_product.product_already_exists_error","¡El producto con el nombre especificado ya existe!" },
            { "application.admin_panel.products.commands.create_product_feature.feature_already_exists_error","¡La característica con el código especificado ya existe en este producto!" },
            { "application.admin_panel.products.commands.delete_product_feature.feature_used_in_license_error","¡La característica está en uso en licencias existentes y no se puede eliminar!" },
            { "application.admin_panel.products.commands.create_product_limitation.limitation_already_exists_error","¡La limitación con el código especificado ya existe en este producto!" },
            { "application.admin_panel.products.commands.delete_product_limitation.limitation_used_in_license_error","¡La limitación está en uso en licencias existentes y no se puede eliminar!" },
            { "application.admin_panel.products.commands.update_product_limitation.min_value_violation_error","¡Las licencias existentes tienen valores de limitación por debajo del nuevo mínimo! (valor mínimo en uso: {minValue})" },
            { "application.admin_panel.products.commands.update_product_limitation.max_value_violation_error","¡Las licencias existentes tienen valores de limitación por encima del nuevo máximo! (valor máximo en uso: {maxValue})" },

            
            // web.admin_panel.product.feature


            { "web.admin_panel.product.feature.create_modal_title","Agregar característica" },
            { "web.admin_panel.product.feature.update_modal_title","Editar característica" },


            // web.admin_panel.product.limitation


            { "web.admin_panel.product.limitation.create_modal_title","Agregar limitación" },
            { "web.admin_panel.product.limitation.update_modal_title","Editar limitación" },
            { "web.admin_panel.product.limitation.update_note","Los valores mínimo y máximo, si se establecen, no pueden ser inferiores o superiores a los valores ya utilizados en licencias existentes." },


            // web.admin_panel.license


            { "web.admin_panel.license.table_title","Lista de licencias" },
            { "web.admin_panel.license.create_button","Crear licencia" },
            { "web.admin_panel.license.create_modal_title","Crear licencia" },
            { "web.admin_panel.license.update_modal_title","Actualizar licencia" },
            { "web.admin_panel.license.activate_modal_title","Activar licencia" },
            { "web.admin_panel.license.activate_note","Activar esta licencia cambiará su estado a 'Activada' y el token de licencia estará disponible para descargar." },
            { "web.admin_panel.license.deactivate_modal_title","Desactivar licencia" },
            { "web.admin_panel.license.deactivate_note","Desactivar esta licencia devolverá su estado a 'Creada'." },
            { "web.admin_panel.license.revoke_modal_title","Revocar licencia" },
            { "web.admin_panel.license.revoke_note","Revocar una licencia hará que ya no sea válida para su activación." },
            { "web.admin_panel.license.client_token_modal_title","Descargar token de licencia del cliente" },
            { "web.admin_panel.license.client_token_note","El token de licencia del cliente contiene toda la información necesaria para validar la licencia en el lado del cliente. Contiene una firma digital creada con la clave privada del producto." },
            { "web.admin_panel.license.client_license_token","Token de licencia del cliente" },
            { "web.admin_panel.license.value","Valor" },
            { "web.admin_panel.license.select_product_first","Seleccione el producto primero" },
            { "web.admin_panel.license.no_limitations","No hay limitaciones disponibles" },
            { "web.admin_panel.license.no_features","No hay características disponibles" },
            { "web.admin_panel.license.note_note","Este campo es visible exclusivamente para administradores y no se incluirá en los tokens de licencia emitidos." },


            // common.admin_panel.license


            { "common.admin_panel.license.product","Producto" },
            { "common.admin_panel.license.customer","Cliente" },
            { "common.admin_panel.license.product_name","Producto" },
            { "common.admin_panel.license.customer_name","Cliente" },
            { "common.admin_panel.license.activation_key","Clave de activación" },
            { "common.admin_panel.license.status","Estado" },
            { "common.admin_panel.license.type","Tipo" },
            { "common.admin_panel.license.expiration_date_time","Fecha de vencimiento" },
            { "common.admin_panel.license.activated_from_ip_address","Activado desde IP" },
            { "common.admin_panel.license.limitations","Limitaciones" },
            { "common.admin_panel.license.features","Características" },
            { "common.admin_panel.license.note","Nota" },
            { "common.admin_panel.license.status_created","Creada" },
            { "common.admin_panel.license.status_activated","Activada" },
            { "common.admin_panel.license.status_revoked","Revocada" },
            { "common.admin_panel.license.type_lifetime","Permanente" },
            { "common.admin_panel.license.type_timed","Temporal" },

            
            // application.admin_panel.licenses


            { "application.admin_panel.licenses.commands.update_license.license_not_in_created_status_error","¡La licencia solo se puede actualizar cuando aún no ha sido activada!" },
            { "application.admin_panel.licenses.commands.create_license.license_activation_key_already_exists_error","¡La licencia con la clave de activación especificada ya existe!" },
            { "application.admin_panel.licenses.commands.create_license.max_license_limit_reached_error","¡Se ha alcanzado el límite de licencias ({currentCount}/{maxCount})!" },
            { "application.admin_panel.licenses.commands.update_license.license_activation_key_already_exists_error","¡La licencia con la clave de activación especificada ya existe!" },
            { "application.admin_panel.licenses.commands.activate_license.license_already_activated_error","¡La licencia ya está activada!" },
            { "application.admin_panel.licenses.commands.deactivate_license.license_not_activated_error","¡La licencia no está activada!" },
            { "application.admin_panel.licenses.commands.revoke_license.license_already_revoked_error","¡La licencia ya ha sido revocada!" },


            // web.admin_panel.settings


            { "web.admin_panel.settings.title","Configuración" },
            { "web.admin_panel.settings.settings","Configuración" },
            { "web.admin_panel.settings.general","General" },
            { "web.admin_panel.settings.general.security","Seguridad" },
            { "web.admin_panel.settings.general.password_requirements","Requisitos de contraseña" },
            { "web.admin_panel.settings.general.max_wrong_password_count_hint","El número máximo de intentos de contraseña incorrecta permitidos antes de que una cuenta se bloquee durante un tiempo." },
            { "web.admin_panel.settings.general.min_password_length_hint","La longitud mínima de contraseña requerida al crear una nueva cuenta o cambiar la contraseña de la cuenta." },
            { "web.admin_panel.settings.general.max_password_length_hint","La longitud máxima de contraseña permitida al crear una nueva cuenta o cambiar la contraseña de la cuenta." },
            { "web.admin_panel.settings.about_us_page","Página Acerca de" },
            { "web.admin_panel.settings.about_us_page.visibility","Visibilidad" },
            { "web.admin_panel.settings.about_us_page.content","Contenido" },
            { "web.admin_panel.settings.about_us_page.show","Mostrar página \"Acerca de\" a los clientes" },
            { "web.admin_panel.settings.about_us_page.show_hint","Cuando está habilitado, la página \"Acerca de\" será visible para los clientes en el sitio web público." },
            { "web.admin_panel.settings.about_us_page.html_hint","Ingrese el contenido HTML que se mostrará en la página \"Acerca de\". La longitud máxima es 32768 caracteres." },
            { "web.admin_panel.settings.contact_us_page","Página Contáctenos" },
            { "web.admin_panel.settings.contact_us_page.visibility","Visibilidad" },
            { "web.admin_panel.settings.contact_us_page.content","Contenido" },
            { "web.admin_panel.settings.contact_us_page.show","Mostrar página \"Contáctenos\" a los clientes" },
            { "web.admin_panel.settings.contact_us_page.show_hint","Cuando está habilitado, la página \"Contáctenos\" será visible para los clientes en el sitio web público." },
            { "web.admin_panel.settings.contact_us_page.html_hint","Ingrese el contenido HTML que se mostrará en la página \"Contáctenos\". La longitud máxima es 32768 caracteres." },
            { "web.admin_panel.settings.license","Licencia" },
            { "web.admin_panel.settings.license.client_license_token","Token de licencia" },
            { "web.admin_panel.settings.license.client_token_hint","Pegue el token de licencia que recibió al activar su licencia." },
            { "web.admin_panel.settings.license.activation","Activación de licencia" },
            { "web.admin_panel.settings.license.activation_hint","Active su licencia proporcionando su clave de activación. El sistema recuperará la licencia de nuestro servicio de activación." },
            { "web.admin_panel.settings.license.activation_key_hint","Ingrese la clave de activación que recibió cuando compró su licencia." },
            { "web.admin_panel.settings.license.activate_by_key","Activar" },
            { "web.admin_panel.settings.license.manual_activation","Activación manual de licencia" },
            { "web.admin_panel.settings.license.manual_activation_hint","Si tiene problemas para activar la licencia usando la clave de activación en el formulario anterior, puede realizar la activación de licencia manualmente. Primero visite nuestra aplicación web de activación de licencia, active la licencia allí y luego pegue el token de licencia que la aplicación le proporcionará." },
            { "web.admin_panel.settings.license.activate_manually","Activar manualmente" },
            { "web.admin_panel.settings.license.current_license","Licencia actual" },
            { "web.admin_panel.settings.license.license_type","Tipo de licencia" },
            { "web.admin_panel.settings.license.customer_name","Propietario de la licencia" },
            { "web.admin_panel.settings.license.activation_key","Clave de activación" },
            { "web.admin_panel.settings.license.max_licenses","Máx. Licencias" },
            { "web.admin_panel.settings.license.max_customers","Máx. Clientes" },
            { "web.admin_panel.settings.license.max_products","Máx. Productos" },
            { "web.admin_panel.settings.license.max_accounts","Máx. Cuentas" },
            { "web.admin_panel.settings.license.expiration_datetime","Fecha de vencimiento" },
            { "web.admin_panel.settings.license_expires_in_days","¡Expira en {Days} días!" },
            { "web.admin_panel.settings.license_expired","¡Expirado {LocalExpirationDateTime}!" },
            { "web.admin_panel.resources.resources","Recursos" },
            { "web.admin_panel.resources.terms_of_service","Términos de servicio" },
            { "web.admin_panel.resources.eula","EULA" },
            { "web.admin_panel.resources.contact","Contacto" },
            { "web.admin_panel.resources.english_only_notify","El contenido de las páginas de recursos solo está disponible en idioma inglés para evitar errores de traducción." },
            { "web.admin_panel.resources.api","API" },


            // common.admin_panel.settings


            { "common.admin_panel.settings.general.max_wrong_password_count","Máximo de contraseñas incorrectas" },
            { "common.admin_panel.settings.general.min_password_length","Longitud mínima de contraseña" },
            { "common.admin_panel.settings.general.max_password_length","Longitud máxima de contraseña" },
            { "common.admin_panel.settings.about_us_page.html","HTML de página" },
            { "common.admin_panel.settings.contact_us_page.html","HTML de página" },
            { "common.admin_panel.settings.license.activation_key","Clave de activación" },
            { "common.admin_panel.settings.license.client_license_token","Token de licencia del cliente" },


            // application.admin_panel.settings


            { "application.admin_panel.settings.commands.manual_license_activation.client_license_token_signature_verification_error","El token de licencia no es válido o la verificación del token de licencia falló." },
            { "application.admin_panel.settings.commands.manual_license_activation.client_license_token_not_changed_error","El token de licencia ingresado está actualmente en uso." },
            { "application.admin_panel.settings.commands.manual_license_activation.client_license_token_parsing_error","El token de licencia no es válido o la verificación del token de licencia falló." },
            { "application.admin_panel.settings.commands.manual_license_activation.client_license_token_expired_error","El token de licencia expiró en {ExpirationDateTime} (Hora local: {LocalDateTime})." },
            { "application.admin_panel.settings.commands.license_activation.activation_key_not_found_error","No se encontró una licencia con la clave de activación proporcionada." },
            { "application.admin_panel.settings.commands.license_activation.license_revoked_error","La licencia ha sido revocada y no se puede activar." },
            { "application.admin_panel.settings.commands.license_activation.license_already_activated_error","La licencia ya está activada." },
            { "application.admin_panel.settings.commands.license_activation.client_license_token_expired_error","El token de licencia expiró en {ExpirationDateTime} (Hora local: {LocalDateTime})." },
            { "application.admin_panel.settings.commands.license_activation.client_license_token_signature_verification_error","El token de licencia no es válido o la verificación del token de licencia falló." },
            { "application.admin_panel.settings.commands.license_activation.client_license_token_parsing_error","El token de licencia no es válido o la verificación del token de licencia falló." },


            // application.authentication


            { "application.authentication.commands.authenticate_login.account_inactive_error","¡La cuenta no está activa!" },
            { "application.authentication.commands.authenticate_session.account_inactive_error","¡La cuenta no está activa!" },
            { "application.authentication.commands.authenticate_login.account_not_found_error","¡Cuenta no encontrada, intente nuevamente!" },
            { "application.authentication.commands.authenticate_session.account_not_found_error","¡Cuenta no encontrada!" },
            { "application.authentication.commands.authenticate_login.wrong_password_error","¡Contraseña incorrecta, intente nuevamente!" },
            { "application.authentication.commands.authenticate_login.account_locked_error","La cuenta está bloqueada debido a demasiados intentos de inicio de sesión con contraseña incorrecta. Por favor contacte a los administradores o espere un tiempo antes de intentar nuevamente." },


            // web.admin_panel.authentication


            { "web.admin_panel.authentication.login_title","Iniciar sesión" },
            { "web.admin_panel.authentication.login_message","Iniciar sesión en el panel de administración" },
            { "web.admin_panel.authentication.username","Nombre de usuario" },
            { "web.admin_panel.authentication.username_placeholder","nombre de usuario" },
            { "web.admin_panel.authentication.password","Contraseña" },
            { "web.admin_panel.authentication.password_placeholder","contraseña" },
            { "web.admin_panel.authentication.remember_me","Recuérdame" },
            { "web.admin_panel.authentication.login_button","Iniciar sesión" },
            { "web.admin_panel.authentication.or_separator","- O -" },
            { "web.admin_panel.authentication.return_to_home","Volver a la página de inicio" },
            

            // application.public_pages


            { "application.public_pages.commands.activate_license.license_not_found_error","¡No se encontró la licencia con la clave de activación proporcionada!" },
            { "application.public_pages.commands.activate_license.license_already_activated_error","¡La licencia ya está activada!" },
            { "application.public_pages.commands.activate_license.license_revoked_error","¡La licencia ha sido revocada y no se puede activar!" },
            

            // web.public_pages.home


            { "web.public_pages.home.manual_activation","Activación manual" },
            { "web.public_pages.home.manual_activation_note","Una licencia siempre se puede activar manualmente y transferir a la aplicación si la activación desde la aplicación no está funcionando actualmente o la aplicación no tiene acceso a Internet por razones de seguridad." },
            { "web.public_pages.home.activate_license","Activar licencia" },
            { "web.public_pages.home.activate_license_modal.title","Activar licencia" },


            // common.public_pages.license


            { "common.public_pages.license.activation_key","Clave de activación" },
            { "common.public_pages.license.client_license_token","Token de licencia" },


            // web.global.error


            { "web.global.error.title","Error" },
            { "web.global.error.primary","¡Oops! Algo salió mal." },
            { "web.global.error.xxx","Nos pondremos a trabajar en arreglarlo de inmediato." },
            { "web.global.error.401","Se requiere permiso para acceder a la página." },
            { "web.global.error.403","Se requiere permiso para acceder a la página." },
            { "web.global.error.404","Página no encontrada o no existe." },
            { "web.global.error.button","Volver a la página de inicio" },


            // web.global


            { "web.global.license_expired_banner_title","La licencia ha expirado el {LocalDateTime}." },
            { "web.global.license_expired_banner_body","La aplicación seguirá funcionando normalmente excepto que las licencias, clientes y productos no se pueden administrar hasta que se renueve la licencia (pero sus clientes pueden realizar la activación de la licencia para licencias en estado 'Creado')." },
            { "web.global.license_expired_banner_license_settings","Configuración de licencia" },
            { "web.global.admin_panel","Panel de administración" },
            { "web.global.admin_panel.accounts","Cuentas" },
            { "web.global.admin_panel.customers","Clientes" },
            { "web.global.admin_panel.products","Productos" },
            { "web.global.admin_panel.licenses","Licencias" },
            { "web.global.admin_panel.settings","Configuración" },
            { "web.global.admin_panel.resources","Recursos" },
            { "web.global.admin_panel.management","Gestión" },
            { "web.global.admin_panel.other","Otro" },
            { "web.global.home","Inicio" },
            { "web.global.contact","Contacto" },
            { "web.global.about","Acerca de" },
            { "web.global.login","Iniciar sesión" },
            { "web.global.logout","Cerrar sesión" },
            { "web.global.full_screen","Pantalla completa" },
            { "web.global.active","Activo" },
            { "web.global.inactive","Inactivo" },
            { "web.global.cancel","Cancelar" },
            { "web.global.back","Atrás" },
            { "web.global.create","Crear" },
            { "web.global.select","Seleccionar" },
            { "web.global.save","Guardar" },
            { "web.global.delete","Eliminar" },
            { "web.global.download","Descargar" },
            { "web.global.close","Cerrar" },
            { "web.global.warning","Advertencia" },
            { "web.global.activate","Activar" },
            { "web.global.copy","Copiar" },
            { "web.global.datetime","dd/MM/yyyy HH:mm:ss" },
            { "web.global.legal_primary","Derechos de autor ©" },
            { "web.global.legal_secondary","Todos los derechos reservados." },
            { "web.global.licensed_to","Licenciado a" },
            { "web.global.demo_license","Licencia de demostración" },
            { "web.global.version","Versión" },


            // application.common.validation_error


            { "application.common.validation_error.PasswordLengthValidator","{PropertyName} debe tener entre {MinPasswordLength} y {MaxPasswordLength} caracteres." },
            { "application.common.validation_error.NotNullValidator","{PropertyName} no debe ser nulo." },
            { "application.common.validation_error.NotEmptyValidator","{PropertyName} no debe estar vacío." },
            { "application.common.validation_error.MinimumLengthValidator","{PropertyName} debe tener al menos {MinLength} caracteres de largo." },
            { "application.common.validation_error.MaximumLengthValidator","{PropertyName} debe tener como máximo {MaxLength} caracteres de largo." },
            { "application.common.validation_error.LengthValidator","{PropertyName} debe tener entre {MinLength} y {MaxLength} caracteres de largo." },
            { "application.common.validation_error.RegularExpressionValidator","{PropertyName} no tiene el formato correcto." },
            { "application.common.validation_error.MatchesValidator","{PropertyName} no tiene el formato correcto." },
            { "application.common.validation_error.EqualValidator","{PropertyName} debe ser igual a {ComparisonValue}." },
            { "application.common.validation_error.PredicateValidator","{PropertyName} es inválido." },
            { "application.common.validation_error.InclusiveBetweenValidator","{PropertyName} debe estar entre {From} y {To}." },
            { "application.common.validation_error.ExclusiveBetweenValidator","{PropertyName} debe estar entre {From} y {To} (exclusivo)." },
            { "application.common.validation_error.GreaterThanValidator","{PropertyName} debe ser mayor que {ComparisonValue}." },
            { "application.common.validation_error.GreaterThanOrEqualValidator","{PropertyName} debe ser mayor o igual que {ComparisonValue}." },
            { "application.common.validation_error.LessThanValidator","{PropertyName} debe ser menor que {ComparisonValue}." },
            { "application.common.validation_error.LessThanOrEqualValidator","{PropertyName} debe ser menor o igual que {ComparisonValue}." },


            // application.common.errors


            { "application.common.errors.license_expired_error","¡La licencia de aplicación ha expirado el {LocalExpirationDateTime}. Por favor, active una licencia válida para continuar!" },
            { "application.common.errors.licensing_api_error","{Reasons}" },


        };

    }
}
